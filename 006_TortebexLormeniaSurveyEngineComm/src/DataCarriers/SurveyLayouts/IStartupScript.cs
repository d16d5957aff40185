using System.Diagnostics;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
    /// <summary>
    /// DebuggerStepThrough on the getter makes the debugger step over it; the setter is not marked.
    /// </summary>
    public interface IStartupScript
    {
        /// <summary>
        /// Gets or sets the startup script.
        /// </summary>
        /// <value>The startup script.</value>
        XlatStr StartupScript { [DebuggerStepThrough] get; set; }
    }
}
