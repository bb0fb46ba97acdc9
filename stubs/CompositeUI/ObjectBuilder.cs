// Stand-in for the ObjectBuilder attributes of the Composite UI library: a small working
// replacement written from this program's callers. WorkItem.BuildNew and BuildUp read them.
using System;

namespace Microsoft.Practices.ObjectBuilder
{
    /// <summary>Marks the constructor that the builder uses.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>Marks a property or parameter that gets a newly built object of its type.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class CreateNewAttribute : Attribute
    {
    }
}
