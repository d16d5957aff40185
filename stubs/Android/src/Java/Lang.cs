// Stands in for the Android SDK: the Java.Lang types of Xamarin.Android that the app names.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, Java.Interop.IJavaPeerable, IDisposable
    {
        /// <summary>
        /// The handle is a fixed non-zero value and not a JNI reference, so here Handle only shows
        /// whether Dispose has run.
        /// </summary>
        private IntPtr _handle = new IntPtr(1);

        public Object()
        {
        }

        /// <summary>
        /// The reference and ownership arguments are ignored, while the real constructor wraps the
        /// given Java object.
        /// </summary>
        public Object(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>Non-zero while the object is alive; zero once disposed.</summary>
        public IntPtr Handle => _handle;

        public void Dispose()
        {
            if (_handle == IntPtr.Zero)
            {
                return;
            }

            Dispose(true);
            _handle = IntPtr.Zero;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Boxed(value);
        public static implicit operator Object(long value) => new Boxed(value);
        public static implicit operator Object(bool value) => new Boxed(value);

        /// <summary>The .NET value this object wraps (strings and numbers), or the object itself.</summary>
        public virtual object ToNet() => this;
    }

    /// <summary>A boxed .NET value (java.lang.Integer, Long, Boolean...).</summary>
    public sealed class Boxed : Object
    {
        public Boxed(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public override object ToNet() => Value;

        public override string ToString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public interface ICharSequence : System.Collections.Generic.IEnumerable<char>
    {
        char CharAt(int index);
        int Length();
        ICharSequence SubSequenceFormatted(int start, int end);
        string ToString();
    }

    public sealed class String : Object, ICharSequence
    {
        private readonly string _value;

        public String(string value)
        {
            _value = value ?? string.Empty;
        }

        public char CharAt(int index) => _value[index];
        public int Length() => _value.Length;
        public ICharSequence SubSequenceFormatted(int start, int end) => new String(_value.Substring(start, end - start));
        public override string ToString() => _value;
        public override object ToNet() => _value;
        public System.Collections.Generic.IEnumerator<char> GetEnumerator() => _value.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _value.GetEnumerator();
    }

    public sealed class Class : Object
    {
        private Class(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public static Class FromType(Type type) => new Class(type);
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public sealed class Runnable : Object, IRunnable
    {
        private readonly Action _action;

        public Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }

    public static class Math
    {
        public static long Round(double value) => (long)System.Math.Floor(value + 0.5d);
    }

    public static class Character
    {
        public const sbyte DirectionalityLeftToRight = 0;
        public const sbyte DirectionalityRightToLeft = 1;
        public const sbyte DirectionalityRightToLeftArabic = 2;

        /// <summary>
        /// Only the Arabic and Hebrew block ranges are checked, and every other char, digits and
        /// spaces included, gives left-to-right, while Java also returns classes such as European
        /// number or whitespace.
        /// </summary>
        public static sbyte GetDirectionality(char ch)
        {
            if (ch >= '\u0600' && ch <= '\u06FF' || ch >= '\u0750' && ch <= '\u077F' || ch >= '\uFB50' && ch <= '\uFDFF' || ch >= '\uFE70' && ch <= '\uFEFF')
            {
                return DirectionalityRightToLeftArabic;
            }

            if (ch >= '\u0590' && ch <= '\u05FF' || ch >= '\uFB1D' && ch <= '\uFB4F')
            {
                return DirectionalityRightToLeft;
            }

            return DirectionalityLeftToRight;
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException()
        {
        }

        public RuntimeException(string message) : base(message)
        {
        }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message)
        {
        }
    }

    public class SecurityException : RuntimeException
    {
    }
}

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
    }

    /// <summary>Marks a method that Java calls by name.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
