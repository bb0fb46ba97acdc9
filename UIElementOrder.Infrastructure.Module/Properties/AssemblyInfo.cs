using Microsoft.Practices.CompositeUI;

[assembly: Module("UIElementOrder.Infrastructure.Module")]
