/*
 * Describes a named component and the components listed as its dependents, serialized with
 * reference tracking so shared or cyclic dependents are written once. Equality and hashing both
 * use the dotted full name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Xray.Common
{
    [DataContract(IsReference = true)]
    public class Component
    {
        public Component()
        {
            Dependents = new List<Component>();
        }

        [DataMember]
        public string Namespace { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IList<Component> Dependents { get; set; }

        public void AddDependent(Component dependent)
        {
            // Contains uses the overridden Equals, so a different instance with the same full name
            // counts as already present and is not added.
            if (Dependents.Contains(dependent))
            {
                return;
            }
            Dependents.Add(dependent);
        }

        public string FullName()
        {
            // String concatenation turns null into empty, so Namespace "A" with a null Name gives
            // "A.".
            return Namespace + "." + Name;
        }

        public override int GetHashCode()
        {
            return FullName().GetHashCode();
        }

        public override string ToString()
        {
            return FullName();
        }

        public override bool Equals(object obj)
        {
            var c = obj as Component;
            if (c == null)
            {
                return false;
            }
            return FullName() == c.FullName();
        }
    }
}
