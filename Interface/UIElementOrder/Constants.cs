/*
 * Names shared between modules as string constants: the main menu's extension site, and the event
 * topics for adding or removing interface extensions.
 */
namespace UIElementOrder.Infrastructure.Interface.Constants
{
    public class CommandNames
    {
    }

    public class WorkspaceNames
    {
    }

    public class UIExtensionSiteNames
    {
        public const string MainMenu = "MainMenu";
    }

    public class EventTopicNames
    {
        public const string AddUserInterfaceExtensions = "AddUserInterfaceExtensions";
        public const string RemoveUserInterfaceExtensions = "RemoveUserInterfaceExtensions";
    }
}
