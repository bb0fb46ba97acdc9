/*
 * Empty subclass that exposes the shared command name constants under this module's own namespace.
 */
using UIElementOrder.Infrastructure.Interface;
using UIElementOrder.Infrastructure.Interface.Constants;


namespace UIElementOrder.AnotherModule.Constants
{
    public class CommandNames : UIElementOrder.Infrastructure.Interface.Constants.CommandNames
    {
    }
}
