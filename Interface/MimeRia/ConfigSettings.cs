using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MimeRia.Infrastructure.Interface
{
    /// <summary>
    /// The settings read from bribeLioConfigSettings.xml; each section is a property named after
    /// its type, which is how the config service finds it.
    /// </summary>
    public class bribeLioConfigSettings
    {
        public Messages Messages { get; set; }

        public ShellSettings ShellSettings { get; set; }

        /// <summary>The explorer bar groups of the shell settings, so they are kept in one place.</summary>
        public ExplorerBarGroups ExplorerBarGroups
        {
            get { return ShellSettings == null ? null : ShellSettings.ExplorerBarGroups; }
        }

        public ContextMenus ContextMenus { get; set; }

        public ValidationRules ValidationRules { get; set; }

        public bribeLioServices bribeLioServices { get; set; }

        public bribeLioAppSettings bribeLioAppSettings { get; set; }
    }

    public class Messages
    {
        [XmlElement("Message")]
        public List<Message> MessageCollection { get; set; }
    }

    /// <summary>A user message; "[]" in Value is replaced by the caller's text.</summary>
    public class Message
    {
        public string Id { get; set; }
        public string Value { get; set; }
        public string Title { get; set; }
        /// <summary>A DisplayOption name.</summary>
        public string Type { get; set; }
        public string SeverityLevel { get; set; }
        public string LogLevel { get; set; }
    }

    public class ShellSettings
    {
        public UIElements UIElements { get; set; }

        public ExplorerBarGroups ExplorerBarGroups { get; set; }
    }

    public class UIElements
    {
        [XmlElement("UIElement")]
        public List<UIElement> UIElementCollection { get; set; }
    }

    /// <summary>A menu item or toolbar item of the shell.</summary>
    public class UIElement
    {
        public string Name { get; set; }
        public string Text { get; set; }
        /// <summary>"Menu" or "ToolBar".</summary>
        public string UIElementType { get; set; }
        public string ModuleName { get; set; }
        /// <summary>The UI extension site the element is added to.</summary>
        public string Site { get; set; }
        public string CommandName { get; set; }
        public string ImageName { get; set; }
        public string TooltipText { get; set; }
        /// <summary>"True" registers the element as a site under its own name.</summary>
        public string Register { get; set; }
        public bool IsDropDown { get; set; }
        public bool AddSeperator { get; set; }
        public string Enabled { get; set; }
        public string Visible { get; set; }
        public string AlwaysShow { get; set; }
    }

    public class ExplorerBarGroups
    {
        [XmlElement("Group")]
        public List<Group> GroupCollection { get; set; }
    }

    /// <summary>An explorer bar group showing one smart part.</summary>
    public class Group
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string SmartPartTitle { get; set; }
        public string CommandName { get; set; }
        public string ImageName { get; set; }
        public string ImagePath { get; set; }
    }

    /// <summary>The context menu entries of all groups.</summary>
    public class ContextMenus : List<ContextMenu>
    {
        public ICollection ContextMenuCollection
        {
            get { return this; }
        }
    }

    /// <summary>A context menu entry of an explorer bar group.</summary>
    public class ContextMenu
    {
        public string GroupName { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string CommandName { get; set; }
        public string ParentMenuId { get; set; }
        /// <summary>Comma-separated groups where the entry may be enabled; null means all.</summary>
        public string VisibleGroups { get; set; }
    }

    public class ValidationRules
    {
        [XmlElement("ValidationTypeMap")]
        public List<ValidationTypeMap> ValidationTypeMapper { get; set; }

        [XmlElement("Validation")]
        public List<Validation> ValidationCollection { get; set; }
    }

    /// <summary>Maps a ValidationType name (Value) to a validation rule ID.</summary>
    public class ValidationTypeMap
    {
        public string ID { get; set; }
        public string Value { get; set; }
    }

    /// <summary>A validation rule.</summary>
    public class Validation
    {
        public string ID { get; set; }
        /// <summary>A ValidationType name.</summary>
        public string ValidationType { get; set; }
        public string RegularExpression { get; set; }
        public string MessageID { get; set; }
        /// <summary>A DisplayOption name.</summary>
        public string DisplayOption { get; set; }
    }

    public class bribeLioServices
    {
        [XmlElement("Service", typeof(Service))]
        public ArrayList ServiceCollection { get; set; }
    }

    /// <summary>A service to register: its class and interface, and the assemblies holding them.</summary>
    public class Service
    {
        public string ModuleName { get; set; }
        public string InstanceClass { get; set; }
        public string ClassPhysicalPath { get; set; }
        public string InterfaceType { get; set; }
        public string InterfacePhysicalPath { get; set; }
        /// <summary>The work item to register in; empty for the root.</summary>
        public string WorkItemId { get; set; }
    }

    /// <summary>The application settings section.</summary>
    public class bribeLioAppSettings
    {
    }
}
