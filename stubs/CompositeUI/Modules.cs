// Stand-in for the module support of the Composite UI library (ModuleInit, the module attributes,
// IModuleInfo, Guard and the module loader): a small working replacement written from this
// program's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Configuration;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>Base of a module's entry class; the loader builds it and calls Load.</summary>
    public class ModuleInit
    {
        public virtual void Load()
        {
        }
    }

    /// <summary>Names the module an assembly holds.</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>Names a module that the assembly's module depends on.</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace Microsoft.Practices.CompositeUI.Configuration
{
    /// <summary>Where a module's assembly is.</summary>
    public interface IModuleInfo
    {
        string AssemblyFile { get; }
    }
}

namespace Microsoft.Practices.CompositeUI.Utility
{
    public static class Guard
    {
        public static void ArgumentNotNullOrEmptyString(string argumentValue, string argumentName)
        {
            if (argumentValue == null)
                throw new ArgumentNullException(argumentName);
            if (argumentValue.Length == 0)
                throw new ArgumentException("The value of " + argumentName + " must not be empty.", argumentName);
        }
    }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    /// <summary>Loads module assemblies in the order given and runs each ModuleInit.</summary>
    public class ModuleLoaderService
    {
        private readonly List<Assembly> loaded = new List<Assembly>();

        /// <summary>Loads each module's assembly (relative to the application folder), builds its ModuleInit classes in the work item and calls Load.</summary>
        public void Load(WorkItem workItem, params IModuleInfo[] modules)
        {
            foreach (IModuleInfo module in modules)
            {
                string path = Path.IsPathRooted(module.AssemblyFile) ? module.AssemblyFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.AssemblyFile);
                Assembly assembly = Assembly.LoadFrom(path);
                if (loaded.Contains(assembly))
                    continue;
                loaded.Add(assembly);
                foreach (Type type in assembly.GetTypes())
                    if (type.IsSubclassOf(typeof(ModuleInit)) && !type.IsAbstract)
                        ((ModuleInit)workItem.BuildNew(type)).Load();
            }
        }
    }
}
