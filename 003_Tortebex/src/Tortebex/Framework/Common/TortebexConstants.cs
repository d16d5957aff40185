namespace Tortebex.Framework.Common
{
    /// <summary>
    /// Constant values used by the framework.
    /// </summary>
    public class TortebexConstants
    {
        /// <summary>
        /// Data types of the columns that the data-access layer describes.
        /// </summary>
        public enum SqlParamType
        {
            Bit,
            Bool,
            Byte,
            Char,
            Datetime,
            Decimal,
            Float,
            Guid,
            Image,
            Integer,
            Long,
            NText,
            NVarChar,
            Text,
            VarChar,
            Xml
        }
    }
}
