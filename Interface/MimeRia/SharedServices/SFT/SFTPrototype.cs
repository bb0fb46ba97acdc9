using System.Collections;
using System.Collections.Generic;

namespace MimeRia.Infrastructure.bribeLioSharedServices.SFT
{
    /// <summary>
    /// A setting definition: its name, its default value (Tag) and its path in the legacy settings
    /// tree (Description), e.g. "Root|Label|Priority".
    /// </summary>
    public class SFTPrototype
    {
        public SFTPrototype(string name, object tag, string description)
        {
            Name = name;
            Tag = tag;
            Description = description;
        }

        public string Name { get; private set; }

        public object Tag { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>The setting definitions, in order.</summary>
    public class SFTPrototypes : List<SFTPrototype>
    {
        public new IEnumerator Enumerator()
        {
            return GetEnumerator();
        }
    }
}
