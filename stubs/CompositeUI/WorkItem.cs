// Stand-in for Microsoft.Practices.CompositeUI.WorkItem of the Composite UI library: a small
// working replacement written from this program's callers. A work item holds services, child
// work items, items, smart parts, workspaces, UI extension sites, commands and event topics;
// lookups of services, sites and commands go up the parent chain.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>Marks a constructor parameter or property that receives a service.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
    }

    public class WorkItem
    {
        private WorkItem parent;
        private readonly ServiceCollection services;
        private readonly ManagedObjectCollection<WorkItem> workItems;
        private readonly ManagedObjectCollection<object> items;
        private readonly ManagedObjectCollection<object> smartParts;
        private readonly ManagedObjectCollection<IWorkspace> workspaces;
        private readonly UIExtensionSiteCollection uiExtensionSites;
        private readonly CommandCollection commands;
        private readonly EventTopicCollection eventTopics;

        public WorkItem()
        {
            ID = Guid.NewGuid().ToString();
            services = new ServiceCollection(this);
            workItems = new ManagedObjectCollection<WorkItem>(this, AddChild);
            items = new ManagedObjectCollection<object>(this, BuildUp);
            smartParts = new ManagedObjectCollection<object>(this, BuildUp);
            workspaces = new ManagedObjectCollection<IWorkspace>(this, null);
            uiExtensionSites = new UIExtensionSiteCollection(this);
            commands = new CommandCollection(this);
            eventTopics = new EventTopicCollection(this);
            services.Add(typeof(WorkItem), this);
            if (GetType() != typeof(WorkItem))
                services.Add(GetType(), this);
        }

        public string ID { get; set; }
        public WorkItem Parent { get { return parent; } }
        public WorkItem RootWorkItem { get { return parent == null ? this : parent.RootWorkItem; } }
        public ServiceCollection Services { get { return services; } }
        public ManagedObjectCollection<WorkItem> WorkItems { get { return workItems; } }
        public ManagedObjectCollection<object> Items { get { return items; } }
        public ManagedObjectCollection<object> SmartParts { get { return smartParts; } }
        public ManagedObjectCollection<IWorkspace> Workspaces { get { return workspaces; } }
        public UIExtensionSiteCollection UIExtensionSites { get { return uiExtensionSites; } }
        public CommandCollection Commands { get { return commands; } }
        public EventTopicCollection EventTopics { get { return eventTopics; } }

        /// <summary>Runs once the work item is built into its parent.</summary>
        protected virtual void OnInitialized()
        {
        }

        private void AddChild(object child)
        {
            WorkItem workItem = (WorkItem)child;
            workItem.parent = this;
            workItem.BuildUp(workItem);
            workItem.OnInitialized();
        }

        /// <summary>Creates an object of the type with its constructor's dependencies and builds it up.</summary>
        public object BuildNew(Type type)
        {
            ConstructorInfo[] ctors = type.GetConstructors();
            ConstructorInfo ctor = Array.Find(ctors, c => c.IsDefined(typeof(InjectionConstructorAttribute), false));
            if (ctor == null)
                ctor = ctors.Length == 1 ? ctors[0] : type.GetConstructor(Type.EmptyTypes);
            if (ctor == null)
                throw new InvalidOperationException("No constructor to build " + type.FullName);
            ParameterInfo[] parameters = ctor.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                args[i] = Resolve(parameters[i].ParameterType, parameters[i].GetCustomAttributes(false), type);
            object built = ctor.Invoke(args);
            if (!(built is WorkItem))
                BuildUp(built);
            return built;
        }

        private object Resolve(Type type, object[] attributes, Type owner)
        {
            foreach (object attribute in attributes)
            {
                if (attribute is ServiceDependencyAttribute)
                {
                    object service = services.Get(type);
                    // Always throws when the service is missing. This stub's attribute has no
                    // Required or Type setting, unlike Composite UI's, where Required = false
                    // gives null instead.
                    if (service == null)
                        throw new ServiceMissingException(type, owner);
                    return service;
                }
                if (attribute is CreateNewAttribute)
                    return BuildNew(type);
            }
            return services.Get(type) ?? BuildNew(type);
        }

        /// <summary>Injects the object's properties and wires its events, subscriptions and command handlers.</summary>
        public void BuildUp(object target)
        {
            Type type = target.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                object[] attributes = property.GetCustomAttributes(true);
                if (property.CanWrite && Array.Exists(attributes, a => a is ServiceDependencyAttribute || a is CreateNewAttribute))
                    property.SetValue(target, Resolve(property.PropertyType, attributes, type), null);
            }
            foreach (EventInfo eventInfo in type.GetEvents(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                foreach (EventPublicationAttribute publication in eventInfo.GetCustomAttributes(typeof(EventPublicationAttribute), true))
                    eventTopics[publication.Topic].AddPublication(target, eventInfo);
            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (EventSubscriptionAttribute subscription in method.GetCustomAttributes(typeof(EventSubscriptionAttribute), true))
                    eventTopics[subscription.Topic].AddSubscription(target, method, subscription.ThreadOption);
                foreach (CommandHandlerAttribute handler in method.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                    commands[handler.CommandName].ExecuteAction += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), target, method);
            }
        }
    }

    /// <summary>Thrown when a required service dependency is not registered.</summary>
    public class ServiceMissingException : Exception
    {
        public ServiceMissingException(Type serviceType, Type owner)
            : base("The service " + serviceType.FullName + " needed by " + owner.FullName + " is not registered.")
        {
        }
    }

    /// <summary>Objects of a work item kept by id; adding one builds it into the work item.</summary>
    public class ManagedObjectCollection<T> : IEnumerable<KeyValuePair<string, T>>
    {
        private readonly WorkItem owner;
        private readonly Action<object> onAdded;
        private readonly List<KeyValuePair<string, T>> entries = new List<KeyValuePair<string, T>>();

        public ManagedObjectCollection(WorkItem owner, Action<object> onAdded)
        {
            this.owner = owner;
            this.onAdded = onAdded;
        }

        public T this[string id] { get { return Get(id); } }

        public void Add(T item, string id)
        {
            Add(item, id, true);
        }

        /// <summary>Keeps the item; notify builds it into the work item (AddNew has built it already, unless it is a work item).</summary>
        private void Add(T item, string id, bool notify)
        {
            if (id == null)
                id = item is WorkItem ? ((WorkItem)(object)item).ID : Guid.NewGuid().ToString();
            if (Get(id) != null)
                throw new ArgumentException("An object with the id " + id + " is already in the collection.");
            entries.Add(new KeyValuePair<string, T>(id, item));
            if (notify && onAdded != null)
                onAdded(item);
        }

        public TTypeToBuild AddNew<TTypeToBuild>() where TTypeToBuild : T
        {
            return AddNew<TTypeToBuild>(null);
        }

        public TTypeToBuild AddNew<TTypeToBuild>(string id) where TTypeToBuild : T
        {
            bool isWorkItem = typeof(WorkItem).IsAssignableFrom(typeof(TTypeToBuild));
            TTypeToBuild item = isWorkItem ? Activator.CreateInstance<TTypeToBuild>() : (TTypeToBuild)owner.BuildNew(typeof(TTypeToBuild));
            Add(item, id, isWorkItem);
            return item;
        }

        public T Get(string id)
        {
            foreach (KeyValuePair<string, T> entry in entries)
                if (entry.Key == id)
                    return entry.Value;
            return default(T);
        }

        public IEnumerator<KeyValuePair<string, T>> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Services of a work item by the type they are registered as; Get looks up the parents too.</summary>
    public class ServiceCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly Dictionary<Type, Type> onDemand = new Dictionary<Type, Type>();

        public ServiceCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public void Add(Type registerAs, object service)
        {
            CheckNotRegistered(registerAs);
            services.Add(registerAs, service);
        }

        public TService AddNew<TService>()
        {
            return AddNew<TService, TService>();
        }

        public TRegisterAs AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            TRegisterAs service = (TRegisterAs)owner.BuildNew(typeof(TService));
            Add(typeof(TRegisterAs), service);
            return service;
        }

        /// <summary>Registers a service that is built the first time it is asked for.</summary>
        public void AddOnDemand(Type serviceType, Type registerAs)
        {
            CheckNotRegistered(registerAs);
            onDemand.Add(registerAs, serviceType);
        }

        private void CheckNotRegistered(Type registerAs)
        {
            if (services.ContainsKey(registerAs) || onDemand.ContainsKey(registerAs))
                throw new ArgumentException("A service of type " + registerAs.FullName + " is already registered.");
        }

        public object Get(Type serviceType)
        {
            Type toBuild;
            if (onDemand.TryGetValue(serviceType, out toBuild))
            {
                onDemand.Remove(serviceType);
                services.Add(serviceType, owner.BuildNew(toBuild));
            }
            object service;
            if (services.TryGetValue(serviceType, out service))
                return service;
            return owner.Parent == null ? null : owner.Parent.Services.Get(serviceType);
        }

        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService));
        }

        public void Remove(Type serviceType)
        {
            services.Remove(serviceType);
            onDemand.Remove(serviceType);
        }
    }
}
