/*
 * Builds interview upload payloads that differ only in their response values, and checks that
 * GenerateChecksum depends on which answers are present, not on the order they were added in.
 */
using System.Collections.Generic;
using Lormenia.Capi.Mobile.Common.Payloads;
using Xunit;

namespace Tests
{
    public class Part001Tests
    {
        /// <summary>
        /// Respondent id, response id, respondent values and the empty control values are fixed, so
        /// between calls only ResponseValues can move the checksum; pairs go in in argument order,
        /// and Dictionary.Add throws on a repeated key.
        /// </summary>
        private static MobileUpdateInterviewData InterviewData(params KeyValuePair<string, string>[] responseValues)
        {
            var data = new MobileUpdateInterviewData
            {
                RespondentId = 7,
                ResponseId = 3,
                RespondentValues = new Dictionary<string, string> { { "status", "complete" } },
                ResponseValues = new Dictionary<string, string>(),
                ResponseControlValues = new Dictionary<string, string>()
            };
            foreach (var pair in responseValues)
            {
                data.ResponseValues.Add(pair.Key, pair.Value);
            }
            return data;
        }

        [Fact]
        public void UploadChecksum_IgnoresValueOrder_ButChangesWithAnAnswer()
        {
            // The upload keeps a respondent for retry when this checksum differs from the server's.
            var q1 = new KeyValuePair<string, string>("q1", "2");
            var q2 = new KeyValuePair<string, string>("q2", "yes");

            var checksum = InterviewData(q1, q2).GenerateChecksum();

            Assert.Equal(checksum, InterviewData(q2, q1).GenerateChecksum());
            // Same keys as the first payload, with only q2 changed from yes to no.
            Assert.NotEqual(checksum, InterviewData(q1, new KeyValuePair<string, string>("q2", "no")).GenerateChecksum());
        }
    }
}
