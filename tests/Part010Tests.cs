using System.Net;
using CoreLibrary.App;
using CoreLibrary.Dev;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The app's own rules under its jobs.
    /// </summary>
    public class Part010Tests
    {
        [Fact]
        public void DevForceFailureFailsOnlyTheMarkedStepsUntilCleared()
        {
            var trigger = DevForceFailureTrigger.Instance;
            try
            {
                trigger.SetForceFailure(DevForceFailure.SurveyPackageError);
                trigger.SetForceFailure(DevForceFailure.UploadRespondentNetwork);
                trigger.SetForceFailure(DevForceFailure.UploadImageMobileInvalidChecksum);

                Assert.Throws<SelfCompMobileSyncException>(() => DevForceFailureTrigger.Check(DevForceFailure.SurveyInfoError, DevForceFailure.SurveyPackageError));
                var network = Assert.Throws<SelfCompMobileHttpException>(() => DevForceFailureTrigger.Check(DevForceFailure.UploadRespondentNetwork));
                Assert.Equal(HttpStatusCode.RequestTimeout, network.ResponseCode);
                Assert.True(DevForceFailureTrigger.Check(DevForceFailure.UploadImageMobileInvalidChecksum));
                Assert.False(DevForceFailureTrigger.Check(DevForceFailure.SurveyInfoError, DevForceFailure.SettingsNetwork));
                Assert.Equal(new[] { "SurveyPackageError", "UploadRespondentNetwork", "UploadImageMobileInvalidChecksum" }, trigger.GetSelectedForceFailures());
            }
            finally
            {
                trigger.Clear();
            }

            Assert.False(DevForceFailureTrigger.Check(DevForceFailure.SurveyPackageError));
            Assert.Empty(trigger.GetSelectedForceFailures());
        }
    }
}
