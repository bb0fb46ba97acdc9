// Stand-in for Microsoft.Practices.CompositeUI.SmartParts of the Composite UI library: a small
// working replacement written from this program's callers.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    /// <summary>Marks a class as a smart part (a view shown in a workspace).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SmartPartAttribute : Attribute
    {
    }

    /// <summary>Information given to a workspace together with a smart part.</summary>
    public interface ISmartPartInfo
    {
        string Title { get; set; }
    }

    /// <summary>Plain smart part information.</summary>
    public class SmartPartInfo : ISmartPartInfo
    {
        public string Title { get; set; }
    }

    /// <summary>A place that shows smart parts.</summary>
    public interface IWorkspace
    {
        ReadOnlyCollection<object> SmartParts { get; }
        void Show(object smartPart, ISmartPartInfo smartPartInfo);
    }
}
