using Lormenia.SurveyEngine.Mobile.Data.Model;

namespace CoreLibrary.Data
{
    /// <summary>
    /// Device variables kept per interviewer in the core database, so every survey on the device
    /// reads the same values.
    /// </summary>
    public class UserDeviceVariablesDataManager : CoreDatabaseManager
    {
        /// <summary>
        /// Returns null when the interviewer has no value under this key.
        /// </summary>
        public UserDeviceVariable GetUserDeviceVariable(int interviewerId, string key)
        {
            UserDeviceVariable result = null;

            Perform(connection => result = connection.Find<UserDeviceVariable>(v => v.InterviewerId == interviewerId && v.Key == key));

            return result;
        }

        /// <summary>
        /// A null value deletes the stored row.
        /// </summary>
        public void SetUserDeviceVariable(int interviewerId, string key, string value)
        {
            Perform(connection =>
            {
                var variable = connection.Find<UserDeviceVariable>(v => v.InterviewerId == interviewerId && v.Key == key);
                if (variable == null)
                {
                    if (value != null)
                    {
                        connection.Insert(new UserDeviceVariable { InterviewerId = interviewerId, Key = key, Value = value });
                    }
                }
                else if (value == null)
                {
                    connection.Delete(variable);
                }
                else
                {
                    variable.Value = value;
                    connection.Update(variable);
                }
            });
        }
    }
}
