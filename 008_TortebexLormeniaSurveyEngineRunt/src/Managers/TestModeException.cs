/*
 * Exception carrying only a message; it adds no fields or behaviour.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    internal class TestModeException : Exception
    {
        public TestModeException(string message) : base(message)
        {
        }
    }
}
