/*
 * Makes an uninitialized instance of the object's runtime type without running constructors, then
 * fills its fields with values each passed through CloneObject.
 */
using System.Runtime.Serialization;

namespace Tortebex.Framework.Cloning
{
    public class MemberwiseClone : ObjectCloner
    {
        protected override object CloneDefault(object instance)
        {
            var type = instance.GetType();
            var retval = FormatterServices.GetUninitializedObject(type);
            
            // The original and its copy are paired before any field is cloned, so the pairing
            // already exists during the nested CloneObject calls.
            Graph.Add(instance, retval);

            var fields = ClonableFields.GetFields(type);

            var fieldValues = FormatterServices.GetObjectData(instance, fields);
            for (var i = 0; i < fieldValues.Length; i++)
            {
                fieldValues[i] = CloneObject(fieldValues[i]);
            }

            FormatterServices.PopulateObjectMembers(retval, fields, fieldValues);
            
            return retval;
        }
    }
}
