/*
 * Serializable carrier for a custom node type: an id, its settings as a JSON string, and a flag
 * that switches off default rendering.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models
{
    [Serializable()]
    public class CustomNodeTypeData
    {
        public string Id { get; set; }
        public string SettingsJson { get; set; }
        public bool DisableDefaultRendering { get; set; }
        public string CrypticCompanyFolder { get; set; }
    }
}
