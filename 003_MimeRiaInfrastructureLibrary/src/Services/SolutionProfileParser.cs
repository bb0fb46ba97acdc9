using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Practices.CompositeUI.Configuration;

namespace MimeRia.Infrastructure.Library.Services
{
    /// <summary>
    /// Parses the module catalog, validated against the embedded SolutionProfile.xsd, into module
    /// infos ordered so that each module follows the modules it depends on.
    /// </summary>
    public class SolutionProfileParser : ISolutionProfileParser
    {
        public const string SchemaUri = "urn:MimeRia:SolutionProfile";

        public IModuleInfo[] Parse(string xml)
        {
            SolutionProfileElement profile = XmlValidationHelper.DeserializeXml<SolutionProfileElement>(xml, "SolutionProfile.xsd", SchemaUri);
            Dictionary<string, DependentModuleInfo> pending = new Dictionary<string, DependentModuleInfo>();
            foreach (ModuleElement module in profile.Modules)
            {
                pending.Add(module.Name, new DependentModuleInfo(module.Name, module.AssemblyFile, module.Dependencies.ConvertAll(d => d.Name)));
            }

            List<IModuleInfo> ordered = new List<IModuleInfo>();
            List<string> done = new List<string>();
            while (pending.Count > 0)
            {
                DependentModuleInfo next = pending.Values.FirstOrDefault(info => info.Dependencies.All(done.Contains));
                if (next == null)
                {
                    throw new InvalidOperationException("The modules " + string.Join(", ", new List<string>(pending.Keys).ToArray()) + " depend on modules that are missing or depend on each other.");
                }
                pending.Remove(next.Name);
                done.Add(next.Name);
                ordered.Add(next);
            }
            return ordered.ToArray();
        }
    }

    public class DependentModuleInfo : IDependentModuleInfo
    {
        public DependentModuleInfo(string name, string assemblyFile, IList<string> dependencies)
        {
            Name = name;
            AssemblyFile = assemblyFile;
            Dependencies = dependencies;
        }

        public string Name { get; private set; }
        public string AssemblyFile { get; private set; }
        public IList<string> Dependencies { get; private set; }
    }

    [XmlRoot("SolutionProfile", Namespace = SolutionProfileParser.SchemaUri)]
    public class SolutionProfileElement
    {
        [XmlElement("Module")]
        public List<ModuleElement> Modules = new List<ModuleElement>();
    }

    public class ModuleElement
    {
        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public string AssemblyFile;
        [XmlElement("Dependency")]
        public List<DependencyElement> Dependencies = new List<DependencyElement>();
    }

    public class DependencyElement
    {
        [XmlAttribute]
        public string Name;
    }
}
