/*
 * Interview navigation directions. The implicit values 0 to 6 follow declaration order, so keep
 * that order.
 */
using System;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.InterviewHistory
{
    [WSIgnore, CLSCompliant(true)]
    public enum Direction
    {
        Initial,
        Forward,
        FastForward,
        Back,
        Goto,
        Unchanged,
        GoToQuestionId
    }
}
