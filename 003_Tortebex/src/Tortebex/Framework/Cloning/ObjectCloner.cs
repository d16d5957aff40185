using System;
using System.Collections.Generic;
using System.Reflection;

namespace Tortebex.Framework.Cloning
{
    /// <summary>
    /// Clones an object graph. Each object is cloned once; a second reference to it, a cycle
    /// included, resolves to the same clone through Graph. Strings, primitives, enums, reflection
    /// objects and delegates are shared, arrays are copied element by element, and every other
    /// object is cloned by CloneDefault.
    /// </summary>
    public abstract class ObjectCloner
    {
        protected readonly Dictionary<object, object> Graph = new Dictionary<object, object>(new ReferenceEqualityComparer());

        public T Clone<T>(T instance)
        {
            Graph.Clear();
            return (T)CloneObject(instance);
        }

        protected abstract object CloneDefault(object instance);

        protected object CloneObject(object instance)
        {
            if (instance == null || IsShared(instance))
            {
                return instance;
            }

            object clone;
            if (Graph.TryGetValue(instance, out clone))
            {
                return clone;
            }

            var array = instance as Array;
            return array != null ? CloneArray(array) : CloneDefault(instance);
        }

        private static bool IsShared(object instance)
        {
            var type = instance.GetType();
            return type.IsPrimitive || type.IsEnum || instance is string || instance is decimal
                || instance is MemberInfo || instance is Delegate;
        }

        private Array CloneArray(Array array)
        {
            var copy = (Array)array.Clone();
            Graph.Add(array, copy);

            var indices = new int[array.Rank];
            for (var n = 0; n < array.Length; n++)
            {
                var rest = n;
                for (var d = array.Rank - 1; d >= 0; d--)
                {
                    var length = array.GetLength(d);
                    indices[d] = array.GetLowerBound(d) + rest % length;
                    rest /= length;
                }
                copy.SetValue(CloneObject(array.GetValue(indices)), indices);
            }
            return copy;
        }
    }
}
