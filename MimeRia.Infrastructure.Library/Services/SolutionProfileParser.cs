/*
 * Reads a module catalog XML and returns module infos in load order, so that each module comes
 * after the modules it depends on. Parse validates the text and deserializes it into
 * SolutionProfileElement, then builds a DependentModuleInfo for each Module element. It then moves
 * modules one at a time from a pending set to the result, each time using FindLoadable to pick a
 * module whose dependencies are all placed. It throws when modules remain that can never be
 * placed.
 */
using System;
using System.Collections.Generic;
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
        #region class members.

        /// <summary>
        /// Must match the namespace in the embedded schema and in the catalog, because
        /// SolutionProfileElement's XmlRoot uses this same value.
        /// </summary>
        public const string SchemaUri = "urn:MimeRia:SolutionProfile";

        #endregion

        #region ISolutionProfileParser Members

        public IModuleInfo[] Parse(string xml)
        {
            SolutionProfileElement profile = XmlValidationHelper.DeserializeXml<SolutionProfileElement>(xml, "SolutionProfile.xsd", SchemaUri);
            // Keyed by module name, so two modules with the same name make Add throw an
            // ArgumentException.
            Dictionary<string, DependentModuleInfo> pending = new Dictionary<string, DependentModuleInfo>();
            foreach (ModuleElement module in profile.Modules)
            {
                List<string> dependencies = new List<string>();
                foreach (DependencyElement dependency in module.Dependencies)
                {
                    dependencies.Add(dependency.Name);
                }
                pending.Add(module.Name, new DependentModuleInfo(module.Name, module.AssemblyFile, dependencies));
            }

            List<IModuleInfo> ordered = new List<IModuleInfo>();
            List<string> done = new List<string>();
            // Each pass moves exactly one module. For example, A depends on B and B has no
            // dependencies: the first pass places B, the second places A, and the result is B, A.
            while (pending.Count > 0)
            {
                DependentModuleInfo next = FindLoadable(pending, done);
                if (next == null)
                {
                    // This is reached when a dependency is missing from the catalog or when
                    // modules depend on each other (A on B and B on A); the message lists every
                    // module still pending.
                    throw new InvalidOperationException("The modules " + string.Join(", ", new List<string>(pending.Keys).ToArray()) + " depend on modules that are missing or depend on each other.");
                }
                pending.Remove(next.Name);
                done.Add(next.Name);
                ordered.Add(next);
            }
            return ordered.ToArray();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The first pending module whose dependencies are all done; null when there is none.
        /// </summary>
        private static DependentModuleInfo FindLoadable(Dictionary<string, DependentModuleInfo> pending, List<string> done)
        {
            // The pick follows the dictionary's enumeration order, so among several loadable
            // modules the order is not set by the catalog's order. Each pass rescans every pending
            // module.
            foreach (DependentModuleInfo info in pending.Values)
            {
                bool loadable = true;
                foreach (string dependency in info.Dependencies)
                {
                    if (!done.Contains(dependency))
                        loadable = false;
                }
                if (loadable)
                    return info;
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Keeps the dependency list it is given rather than a copy, so changes to that list show
    /// through Dependencies.
    /// </summary>
    public class DependentModuleInfo : IDependentModuleInfo
    {
        #region class members.

        private string name;

        private string assemblyFile;

        private IList<string> dependencies;

        #endregion

        #region Constructor

        public DependentModuleInfo(string name, string assemblyFile, IList<string> dependencies)
        {
            this.name = name;
            this.assemblyFile = assemblyFile;
            this.dependencies = dependencies;
        }

        #endregion

        #region IDependentModuleInfo Members

        public string Name
        {
            get { return name; }
        }

        public string AssemblyFile
        {
            get { return assemblyFile; }
        }

        public IList<string> Dependencies
        {
            get { return dependencies; }
        }

        #endregion
    }

    [XmlRoot("SolutionProfile", Namespace = SolutionProfileParser.SchemaUri)]
    public class SolutionProfileElement
    {
        /// <summary>
        /// Each Module element of the root becomes one entry in Modules, in document order.
        /// </summary>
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
