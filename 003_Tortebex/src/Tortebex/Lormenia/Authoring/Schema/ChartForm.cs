/*
 * Chart shapes, each carrying a readable Description attribute.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace Tortebex.Lormenia.Authoring.Schema
{
    public enum ChartForm
    {
        [Description("Horizontal bar chart")]
        BarHorizontal = 1,

        [Description("Vertical bar chart")]
        BarVertical = 2,

        [Description("Pie chart")]
        Pie = 3,

        /// <summary>
        /// Values are explicit and out of order: Pie3D is 8 and listed before Line at 5, while 4, 6
        /// and 7 are unused.
        /// </summary>
        [Description("Pie 3D chart")]
        Pie3D = 8,

        [Description("Line chart")]
        Line = 5,

        [Description("Spin wheel")]
        Spinwheel = 9
    };
}
