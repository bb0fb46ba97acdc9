// Stand-in for Microsoft.Practices.CompositeUI.Commands of the Composite UI library: a small
// working replacement written from this program's callers. A command runs its handlers when one
// of its invokers raises the bound event; adapters, chosen by invoker type, bind the invokers.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.CompositeUI.Commands
{
    public enum CommandStatus
    {
        Enabled,
        Disabled,
        Unavailable
    }

    /// <summary>Marks a method (object sender, EventArgs e) that handles the named command.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandHandlerAttribute : Attribute
    {
        public CommandHandlerAttribute(string commandName)
        {
            CommandName = commandName;
        }

        public string CommandName { get; private set; }
    }

    /// <summary>The commands of a work item; a name not found here or in a parent makes a new one.</summary>
    public class CommandCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        public CommandCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public Command this[string name]
        {
            get
            {
                Command command = Find(name);
                if (command == null)
                    commands.Add(name, command = new Command(owner));
                return command;
            }
        }

        private Command Find(string name)
        {
            Command command;
            if (commands.TryGetValue(name, out command))
                return command;
            return owner.Parent == null ? null : owner.Parent.Commands.Find(name);
        }
    }

    public class Command
    {
        private readonly WorkItem workItem;
        private CommandStatus status = CommandStatus.Enabled;

        public Command(WorkItem workItem)
        {
            this.workItem = workItem;
        }

        public event EventHandler ExecuteAction;
        public event EventHandler Changed;

        public CommandStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
        }

        public void Execute()
        {
            if (status == CommandStatus.Enabled && ExecuteAction != null)
                ExecuteAction(this, EventArgs.Empty);
        }

        /// <summary>Binds the invoker's event (found by name, any case) to this command.</summary>
        public void AddInvoker(object invoker, string eventName)
        {
            ICommandAdapterMapService map = workItem.Services.Get<ICommandAdapterMapService>();
            CommandAdapter adapter = map == null ? null : map.CreateAdapter(invoker.GetType());
            if (adapter == null)
                adapter = new EventCommandAdapter<object>();
            adapter.AddInvoker(invoker, eventName);
            adapter.BindCommand(this);
        }
    }

    public abstract class CommandAdapter
    {
        private readonly List<Command> commands = new List<Command>();

        public abstract void AddInvoker(object invoker, string eventName);

        public void BindCommand(Command command)
        {
            commands.Add(command);
            command.Changed += delegate { OnCommandChanged(command); };
            OnCommandChanged(command);
        }

        protected virtual void OnCommandChanged(Command command)
        {
        }

        protected void FireCommand()
        {
            foreach (Command command in commands.ToArray())
                command.Execute();
        }
    }

    /// <summary>Adapter for invokers of one type that fire the command from a named event.</summary>
    public class EventCommandAdapter<TInvoker> : CommandAdapter
    {
        private readonly Dictionary<TInvoker, List<string>> invokers = new Dictionary<TInvoker, List<string>>();

        public EventCommandAdapter()
        {
        }

        public EventCommandAdapter(TInvoker invoker, string eventName)
        {
            AddInvoker(invoker, eventName);
        }

        public IDictionary<TInvoker, List<string>> Invokers
        {
            get { return invokers; }
        }

        public override void AddInvoker(object invoker, string eventName)
        {
            EventInfo eventInfo = invoker.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (eventInfo == null)
                throw new ArgumentException("The invoker has no event named " + eventName);
            eventInfo.AddEventHandler(invoker, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, typeof(EventCommandAdapter<TInvoker>).GetMethod("OnInvokerEvent", BindingFlags.Instance | BindingFlags.NonPublic)));
            TInvoker key = (TInvoker)invoker;
            if (!invokers.ContainsKey(key))
                invokers.Add(key, new List<string>());
            invokers[key].Add(eventInfo.Name);
        }

        private void OnInvokerEvent(object sender, EventArgs e)
        {
            FireCommand();
        }
    }

    /// <summary>Chooses the adapter type for an invoker type.</summary>
    public interface ICommandAdapterMapService
    {
        void Register(Type invokerType, Type adapterType);
        CommandAdapter CreateAdapter(Type invokerType);
    }

    public class CommandAdapterMapService : ICommandAdapterMapService
    {
        private readonly Dictionary<Type, Type> map = new Dictionary<Type, Type>();

        public void Register(Type invokerType, Type adapterType)
        {
            map[invokerType] = adapterType;
        }

        /// <summary>The adapter registered for the type or its nearest base type, or null.</summary>
        public CommandAdapter CreateAdapter(Type invokerType)
        {
            for (Type type = invokerType; type != null; type = type.BaseType)
                if (map.ContainsKey(type))
                    return (CommandAdapter)Activator.CreateInstance(map[type]);
            return null;
        }
    }
}
