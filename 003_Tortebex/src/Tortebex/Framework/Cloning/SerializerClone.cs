using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tortebex.Framework.Cloning
{
    /// <summary>
    /// Clones an object by writing it with the BinaryFormatter and reading it back, so the whole
    /// serializable graph below it is duplicated and non-serialized fields come back empty.
    /// </summary>
    public class SerializerClone : ObjectCloner
    {
        protected override object CloneDefault(object instance)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, instance);
                stream.Position = 0;
                var retval = formatter.Deserialize(stream);
                Graph.Add(instance, retval);
                return retval;
            }
        }
    }
}
