/*
 * Internal five-parameter void delegate whose parameters are all contravariant.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
	delegate void Action<in T1, in T2, in T3, in T4, in T5>(T1 p1, T2 p2, T3 p3, T4 p4, T5 p5);
}
