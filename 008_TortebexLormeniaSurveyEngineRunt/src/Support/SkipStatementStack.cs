using System;
using Tortebex.Lormenia.SurveyEngine.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    /// <summary>
    /// Internal data structure used for keeping track of controller paths leading to a skip target.
    /// This structure only supports finds on the top element in the stack.
    /// Also, no elements can later be added past any existing elements.
    /// These restrictions should be enough for now since all skah paths end with a skip target.
    /// </summary>
    /// <remarks>
    /// This class stores data in a string using the format: "{1}:{2};{3}:{4};..." where the element sets can have thos values:
    /// {1} - Sets the target state for the skip action.
    /// {2} - Sets the return state from which the skip action was initiated.
    /// {3} - Sets additional sets of target and return states if the skip targets are on decison point jumps over sub structures
    /// </remarks>
    public class SkipStatementStack
    {
        private readonly bool isSupported;

        private string stackString;

        /// <summary>
        /// Initializes a new instance of the SkipStatementStack class
        /// </summary>
        /// <param name="isInMemoryMode">Flag to set if the data is to be loaded and saved in memory, i.e. database is not used during the attempt</param>
        /// <param name="projectId">Id of the project to determine if optimized structure is to be used</param>
        /// <param name="databaseType">Type of database, e.g. SqlServer, so that a transient empty string datareader can be created in the memory mode</param>
        public SkipStatementStack(bool isInMemoryMode, string projectId, LormeniaConstants.DatabaseType databaseType)
        {
            // Support is decided once here; later changes to the runtime context or database
            // version do not affect an existing instance.
            isSupported = IsStackSupported(isInMemoryMode, projectId, databaseType);
            stackString = string.Empty;
        }

        /// <summary>
        /// Determines if the skip target stack is supported by checking if the target is from optimized format
        /// and the database is generated with version 9 or later
        /// </summary>
        /// <param name="isInMemoryMode">Flag to set if the data is to be loaded and saved in memory, i.e. database is not used during the attempt</param>
        /// <param name="projectId">Id of the project to determine if optimized structure is to be used</param>
        /// <param name="databaseType">Type of database, e.g. SqlServer, so that a transient empty string datareader can be created in the memory mode</param>
        /// <returns>true if the skip target stack is supported</returns>
        private static bool IsStackSupported(bool isInMemoryMode, string projectId, LormeniaConstants.DatabaseType databaseType)
        {
            // In-memory mode skips the context lookup entirely, so no current runtime context is
            // needed in that case.
            if (isInMemoryMode) return true;

            var context = RuntimeContextProvider.CurrentContext;
            var surveyInfo = context.SurveyInfo;
            // Both conditions must hold: a non-optimized database format disables the stack
            // whatever the database version is.
            if (!surveyInfo.OptimizedDatabaseFormat) return false;

            var dbVersion = context.DbVersion;
            return ( dbVersion >= 9);
        }

        /// <summary>
        /// Gets the serialized skip targets string
        /// </summary>
        /// <returns>the serialized skip targets string</returns>
        public string StackString
        {
            get { return stackString; }
        }

        /// <summary>
        /// Gets flag if the skip target stack is supported
        /// </summary>
        /// <returns>true if the skip target stack is supported</returns>
        public bool IsSupported
        {
            get { return isSupported; }
        }

        /// <summary>
        /// Add a skip target for later lookup
        /// </summary>
        /// <param name="triggerState">Controller state of target</param>
        /// <param name="returnState">Controller state for the next target or the skip trigger controller</param>
        public void Push(int triggerState, int returnState)
        {
            // New entries go at the front, so the string start is always the top of the stack.
            // Example: Push(5, 2) on "7:3;" gives "5:2;7:3;".
            stackString = triggerState + ":" + returnState + ";" + stackString;
        }

        /// <summary>
        /// Returns flag if the state is triggered by the top skip target
        /// </summary>
        /// <param name="triggerState">Next controller state</param>
        /// <returns>true if the skip is triggered</returns>
        public bool IsTriggered(int triggerState)
        {
            // The ":" suffix keeps a state from matching a longer number, so state 5 is not
            // triggered by a top entry "51:2;".
            return stackString.StartsWith(triggerState + ":");
        }

        /// <summary>
        /// Pops the top target from the stack and returns the next return state
        /// </summary>
        /// <returns>the return state value for the next level</returns>
        public int Pop()
        {
            // On an empty stack IndexOf returns -1, and the Substring and Split below then throw,
            // so callers must only pop a non-empty stack.
            var endIndex = stackString.IndexOf(';');
            var newStack = stackString.Substring(endIndex + 1);
            // Takes the second number of the top pair. Example: "5:2;7:3;" returns 2 and leaves
            // "7:3;".
            var returnState = Int32.Parse(stackString.Substring(0, endIndex).Split(':')[1], System.Globalization.CultureInfo.InvariantCulture);
            stackString = newStack;
            return returnState;
        }
        internal void Reset(string stack)
        {
            // A null input becomes an empty stack, so StackString never returns null.
            stackString = stack ?? "";
        }

    }
}
