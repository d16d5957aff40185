namespace Microsoft.JScript
{
    public class ArrayObject
    {
        /// <summary>
        /// Plain settable value, with no tie to any stored elements.
        /// </summary>
        public int length { get; set; }

        private readonly System.Collections.Generic.Dictionary<int, object> items = new System.Collections.Generic.Dictionary<int, object>();

        /// <summary>
        /// The element at the index; null where none was set. Setting one does not change length.
        /// </summary>
        public object this[int index]
        {
            get { return items.TryGetValue(index, out var item) ? item : null; }
            set { items[index] = value; }
        }
    }
}
