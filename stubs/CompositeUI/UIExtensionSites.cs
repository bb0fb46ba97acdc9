// Stand-in for the UI extension sites of the Composite UI library: a small working replacement
// written from this program's callers. A site is a named place in the UI (a tool strip, its item
// collection, a menu item's drop-down, or the place after a tool strip item) that takes elements.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>The sites of a work item; a name not found here is looked up in the parents.</summary>
    public class UIExtensionSiteCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, UIExtensionSite> sites = new Dictionary<string, UIExtensionSite>();

        public UIExtensionSiteCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public UIExtensionSite this[string siteName]
        {
            get
            {
                UIExtensionSite site;
                if (sites.TryGetValue(siteName, out site))
                    return site;
                if (owner.Parent != null)
                    return owner.Parent.UIExtensionSites[siteName];
                throw new KeyNotFoundException("The UI extension site " + siteName + " is not registered.");
            }
        }

        /// <summary>Registers a tool strip, an item collection, a drop-down item or a tool strip item as a site.</summary>
        public void RegisterSite(string siteName, object uiElement)
        {
            if (sites.ContainsKey(siteName))
                throw new ArgumentException("The UI extension site " + siteName + " is already registered.");
            sites.Add(siteName, new UIExtensionSite(ToolStripAdapter.For(uiElement)));
        }
    }

    public class UIExtensionSite
    {
        private readonly IUIElementAdapter adapter;
        private readonly List<object> elements = new List<object>();

        public UIExtensionSite(IUIElementAdapter adapter)
        {
            this.adapter = adapter;
        }

        public TElement Add<TElement>(TElement uiElement)
        {
            adapter.Add(uiElement);
            elements.Add(uiElement);
            return uiElement;
        }

        public void Remove(object uiElement)
        {
            if (elements.Remove(uiElement))
                adapter.Remove(uiElement);
        }
    }
}

namespace Microsoft.Practices.CompositeUI.UIElements
{
    /// <summary>Puts elements into a UI element and takes them out.</summary>
    public interface IUIElementAdapter
    {
        object Add(object uiElement);
        void Remove(object uiElement);
    }

    /// <summary>Adapter over a tool strip item collection; a tool strip item site inserts after the item.</summary>
    public class ToolStripAdapter : IUIElementAdapter
    {
        private readonly ToolStripItemCollection items;
        private readonly ToolStripItem after;
        private int added;

        private ToolStripAdapter(ToolStripItemCollection items, ToolStripItem after)
        {
            this.items = items;
            this.after = after;
        }

        public static IUIElementAdapter For(object uiElement)
        {
            if (uiElement is ToolStrip)
                return new ToolStripAdapter(((ToolStrip)uiElement).Items, null);
            if (uiElement is ToolStripItemCollection)
                return new ToolStripAdapter((ToolStripItemCollection)uiElement, null);
            if (uiElement is ToolStripDropDownItem)
                return new ToolStripAdapter(((ToolStripDropDownItem)uiElement).DropDownItems, null);
            if (uiElement is ToolStripItem && ((ToolStripItem)uiElement).Owner != null)
                return new ToolStripAdapter(((ToolStripItem)uiElement).Owner.Items, (ToolStripItem)uiElement);
            throw new ArgumentException("No UI adapter for " + uiElement.GetType().FullName);
        }

        public object Add(object uiElement)
        {
            ToolStripItem item = (ToolStripItem)uiElement;
            if (after == null)
                items.Add(item);
            else
                items.Insert(Math.Min(items.IndexOf(after) + 1 + added++, items.Count), item);
            return item;
        }

        public void Remove(object uiElement)
        {
            if (after != null && items.Contains((ToolStripItem)uiElement))
                added--;
            items.Remove((ToolStripItem)uiElement);
        }
    }
}
