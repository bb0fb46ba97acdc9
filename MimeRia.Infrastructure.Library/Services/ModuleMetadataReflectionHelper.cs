/*
 * Reads a .NET assembly's module metadata: the Name of its ModuleAttribute and the Names of its
 * ModuleDependencyAttribute entries. Each file-path overload loads the assembly with
 * Assembly.LoadFile, passes it to the Assembly overload, and turns any failure into null or an
 * empty list.
 */
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.CompositeUI;

namespace MimeRia.Infrastructure.Library.Services
{
    public static class ModuleMetadataReflectionHelper
    {
        /// <summary>
        /// A load failure and a missing ModuleAttribute both give null, so callers cannot tell them
        /// apart.
        /// </summary>
        public static string GetModuleName(string assemblyFilename)
        {
            try
            {
                Assembly assm = Assembly.LoadFile(assemblyFilename);
                return GetModuleName(assm);
            }
            catch
            {
                return null;
            }
        }

        public static string GetModuleName(Assembly assm)
        {
            foreach (ModuleAttribute attribute in assm.GetCustomAttributes(typeof(ModuleAttribute), false))
            {
                // Returns on the first attribute enumerated, so any further ModuleAttribute
                // entries are ignored.
                return attribute.Name;
            }

            return null;
        }

        public static IList<string> GetModuleDependencies(string assemblyFilename)
        {
            try
            {
                Assembly assm = Assembly.LoadFile(assemblyFilename);
                return GetModuleDependencies(assm);
            }
            catch
            {
                return new List<string>();
            }
        }

        public static IList<string> GetModuleDependencies(Assembly assm)
        {
            List<string> moduleDependencies = new List<string>();
            foreach (ModuleDependencyAttribute attribute in assm.GetCustomAttributes(typeof(ModuleDependencyAttribute), false))
            {
                moduleDependencies.Add(attribute.Name);
            }

            return moduleDependencies;
        }

    }
}
