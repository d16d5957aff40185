// Stands in for the Android SDK: Android.Util.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeName(int index);
        string GetAttributeValue(int index);
        string GetAttributeValue(string namespaceUri, string name);
        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);
        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);
        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);
    }

    /// <summary>The attributes of one element of a layout or preference XML file.</summary>
    public sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly List<XAttribute> _attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            _attributes = new List<XAttribute>(element.Attributes());
        }

        public XElement Element { get; }
        public int AttributeCount => _attributes.Count;
        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;
        public string GetAttributeValue(int index) => _attributes[index].Value;

        /// <summary>The value of the attribute with that local name (in the given namespace when one is named).</summary>
        public string GetAttributeValue(string namespaceUri, string name)
        {
            foreach (var attribute in _attributes)
            {
                if (attribute.Name.LocalName == name && (namespaceUri == null || attribute.Name.NamespaceName == namespaceUri))
                {
                    return attribute.Value;
                }
            }

            return null;
        }

        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            var value = GetAttributeValue(namespaceUri, attribute);
            if (value == null || !value.StartsWith("@", StringComparison.Ordinal) || value.IndexOf('/') < 0)
            {
                return defaultValue;
            }

            var slash = value.IndexOf('/');
            var kind = value.Substring(1, slash - 1).Replace("+", string.Empty);
            var id = Android.Content.Res.Resources.IdOf(kind, value.Substring(slash + 1));
            return id == 0 ? defaultValue : id;
        }

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) => bool.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;

        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue) => int.TryParse(GetAttributeValue(namespaceUri, attribute), out var value) ? value : defaultValue;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A new instance here starts at fixed values (1080 by 1920 pixels, 320 dpi, density 2),
        /// where Android's starts at zero until it is filled from a display.
        /// </summary>
        public float Density { get; set; } = 2f;
        public int DensityDpi { get; set; } = 320;
        public float ScaledDensity { get; set; } = 2f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Xdpi { get; set; } = 320f;
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    /// <summary>Writes the log to standard error, as logcat shows it.</summary>
    public static class Log
    {
        public static bool Enabled { get; set; } = true;

        private static int Write(string level, string tag, string message)
        {
            if (Enabled)
            {
                Console.Error.WriteLine(level + "/" + tag + ": " + message);
            }

            // Android's Log methods return the number of bytes written; this stub always returns
            // 0, also when Enabled is false and nothing is written.
            return 0;
        }
        public static int Info(string tag, string message) => Write("I", tag, message);
        public static int Warn(string tag, string message) => Write("W", tag, message);
        public static int Error(string tag, string message) => Write("E", tag, message);
    }

    public class SparseArray : Java.Lang.Object
    {
        private readonly SortedList<int, Java.Lang.Object> _items = new SortedList<int, Java.Lang.Object>();

        public int Size() => _items.Count;
        public void Put(int key, Java.Lang.Object value) => _items[key] = value;
        public Java.Lang.Object ValueAt(int index) => _items.Values[index];
    }
}
