// Stand-in for Microsoft.Practices.CompositeUI.EventBroker of the Composite UI library: a small
// working replacement written from this program's callers. Events marked [EventPublication] fire
// the methods marked [EventSubscription] for the same topic; the callers publish in the global
// scope only, which reaches every subscriber of the topic.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    /// <summary>Which subscribers a publication reaches.</summary>
    public enum PublicationScope
    {
        /// <summary>
        /// Only the global scope exists here; the Composite UI enum also has WorkItem and
        /// Descendants.
        /// </summary>
        Global
    }

    /// <summary>On which thread a subscriber runs.</summary>
    public enum ThreadOption
    {
        Publisher,
        UserInterface
    }

    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public class EventPublicationAttribute : Attribute
    {
        /// <summary>
        /// The scope argument is dropped and there is no Scope property, unlike the Composite UI
        /// attribute, which keeps it.
        /// </summary>
        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
        }

        public string Topic { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic)
        {
            Topic = topic;
        }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            Topic = topic;
            ThreadOption = threadOption;
        }

        public string Topic { get; private set; }
        public ThreadOption ThreadOption { get; set; }
    }

    /// <summary>The topics of the application; every work item shares its root's.</summary>
    public class EventTopicCollection
    {
        private readonly WorkItem owner;
        private readonly Dictionary<string, EventTopic> topics = new Dictionary<string, EventTopic>();

        public EventTopicCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public EventTopic this[string topic]
        {
            get
            {
                if (owner.Parent != null)
                    return owner.RootWorkItem.EventTopics[topic];
                EventTopic eventTopic;
                if (!topics.TryGetValue(topic, out eventTopic))
                    topics.Add(topic, eventTopic = new EventTopic());
                return eventTopic;
            }
        }
    }

    /// <summary>One topic with its subscribers.</summary>
    public class EventTopic
    {
        private class Subscription
        {
            public object Target;
            public MethodInfo Method;
            public ThreadOption ThreadOption;
            public SynchronizationContext Context;
        }

        private class Publication
        {
            public EventTopic Topic;

            public void Handle(object sender, EventArgs e)
            {
                Topic.Fire(sender, e);
            }
        }

        private readonly List<Subscription> subscriptions = new List<Subscription>();

        public void AddSubscription(object target, MethodInfo method, ThreadOption threadOption)
        {
            subscriptions.Add(new Subscription { Target = target, Method = method, ThreadOption = threadOption, Context = SynchronizationContext.Current });
        }

        public void AddPublication(object publisher, EventInfo eventInfo)
        {
            Publication publication = new Publication { Topic = this };
            eventInfo.AddEventHandler(publisher, Delegate.CreateDelegate(eventInfo.EventHandlerType, publication, typeof(Publication).GetMethod("Handle")));
        }

        /// <summary>Calls every subscriber of the topic.</summary>
        public void Fire(object sender, EventArgs e)
        {
            foreach (Subscription subscription in subscriptions.ToArray())
            {
                // An exception from a subscriber comes out wrapped in TargetInvocationException
                // and skips the later subscribers, whereas the Composite UI topic calls them all
                // and then throws one EventTopicException.
                SendOrPostCallback call = state => subscription.Method.Invoke(subscription.Target, new object[] { sender, e });
                if (subscription.ThreadOption == ThreadOption.UserInterface && subscription.Context != null && subscription.Context != SynchronizationContext.Current)
                    subscription.Context.Send(call, null);
                else
                    call(null);
            }
        }
    }
}
