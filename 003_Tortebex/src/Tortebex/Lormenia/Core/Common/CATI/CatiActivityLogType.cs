using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.Core.Common.CATI
{
    /// <summary>
    /// CatiEventLog = 0 is the default log type.
    /// </summary>
    public enum CatiActivityLogType
    {
        /// <summary>
        /// System events.
        /// </summary>
        CatiEventLog = 0,
        
        /// <summary>
        /// Management activities.
        /// </summary>
        CatiManagementActivityLog = 1,
        
        /// <summary>
        /// Interviewer activities.
        /// </summary>
        CatiInterviewerActivityLog = 2
    }
}
