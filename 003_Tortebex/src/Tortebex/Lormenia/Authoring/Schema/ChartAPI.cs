using System.ComponentModel;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    // Charting API's supported by this version of ScriptAPI schema

    public enum ChartAPI
    {
        /// <summary>
        /// None = 0 marks an info object that is not a chart. It is also the default.
        /// </summary>
        [Description("Info object is not a chart")]
        None = 0,                           //Default

        [Description("HTML generated")]
        Html = 1,

        [Description("Google Charts")]
        Google = 2
    };
}
