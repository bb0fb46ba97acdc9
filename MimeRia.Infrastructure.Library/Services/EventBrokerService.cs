/*
 * Keeps each subscribed handler delegate under one event name; firing calls every handler stored
 * under that name with the name and a payload.
 */
#region Includes

using System;
using System.Collections;

using MimeRia.Infrastructure.Interface;
using MimeRia.Infrastructure.Interface.Services;

#endregion

namespace MimeRia.Infrastructure.Library.Services
{
    public class EventBrokerService :  IEventBrokerService
    {

        #region Attributes

        Hashtable eventMap = new Hashtable();

        #endregion

        #region Methods

        public void Publish(string eventName)
        {
        }

        public void Subscribe(string eventName, Delegate handler)
        {
            // The handler is the key, so subscribing it again, even under another event name,
            // keeps its first name.
            if (!eventMap.Contains(handler))
            {
                eventMap.Add(handler, eventName);
            }

        }

        public void Fire(string eventName, object obj)
        {
            foreach (DictionaryEntry FiringEntry in eventMap)
            {
                if (FiringEntry.Value.ToString() == eventName)
                {
                    Delegate FiringDelegate = FiringEntry.Key as Delegate;

                    if (FiringDelegate != null)
                        FiringDelegate.DynamicInvoke(new object[] { eventName, obj });

                }
            }
        }

        #endregion

    }
}
