/*
 * Serializes exactly Scale's members, under its own contract name HeaderScale.
 */
using System;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class HeaderScale : Scale
    {
    }
}
