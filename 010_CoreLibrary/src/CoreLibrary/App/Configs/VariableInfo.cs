/*
 * Holds the values ConfigService loads from variable.json, a single year number.
 */
namespace CoreLibrary.App.Configs
{
    public class VariableInfo
    {
        public int Year { get; set; }
    }
}
