using Microsoft.Practices.CompositeUI;

[assembly: Module("UIElementOrder.AnotherModule")]
[assembly: ModuleDependency("UIElementOrder.Infrastructure.Module")]
