namespace Microsoft.JScript
{
    public class ArrayObject
    {
        /// <summary>
        /// Plain settable value, with no tie to any stored elements.
        /// </summary>
        public int length { get; set; }
    }
}
