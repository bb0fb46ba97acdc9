/*
 * Three empty subclasses that expose the shared workspace, UI extension site and event topic name
 * constants under this module's namespace, so module code can refer to them locally.
 */
using UIElementOrder.Infrastructure.Interface;
using UIElementOrder.Infrastructure.Interface.Constants;


namespace UIElementOrder.AnotherModule.Constants
{
    public class WorkspaceNames : UIElementOrder.Infrastructure.Interface.Constants.WorkspaceNames
    {
    }
    public class UIExtensionSiteNames : UIElementOrder.Infrastructure.Interface.Constants.UIExtensionSiteNames
    {
    }
    public class EventTopicNames : UIElementOrder.Infrastructure.Interface.Constants.EventTopicNames
    {
    }
}
