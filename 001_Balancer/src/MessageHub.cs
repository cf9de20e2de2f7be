/*
 * Routes messages by string topic to callbacks registered with Subscribe, calling each one
 * synchronously in the order it subscribed. A message published with future set is also kept in
 * that topic's backlog. Every later subscriber gets the whole backlog replayed in publish order
 * before it is registered. Nothing here ever clears a backlog. PropertyChangedMessage records a
 * property's value by reflection at the moment the message is built.
 */
using System;
using System.Collections.Generic;

namespace Balancer
{
    public class MessageHub
    {
        Dictionary<string, List<object>> backlog = new Dictionary<string, List<object>>();
        Dictionary<string, List<Action<string, object>>> subscribers = new Dictionary<string, List<Action<string, object>>>();

        public void Publish(string topic, object message, bool future = false)
        {
            // The message is stored before delivery, so subscribers arriving later still receive
            // it. Current subscribers get it once, through the loop below.
            if (future)
            {
                List<object> backlog;
                
                if (!this.backlog.TryGetValue(topic, out backlog))
                {
                    backlog = new List<object>();
                    this.backlog.Add(topic, backlog);
                }
                
                backlog.Add(message);
            }

            List<Action<string, object>> subscribers;

            if (this.subscribers.TryGetValue(topic, out subscribers))
            {
                foreach (var subscriber in subscribers) { subscriber(topic, message); }
            }
        }

        public void Subscribe(string topic, Action<string, object> callback)
        {
            List<object> backlog;

            if (this.backlog.TryGetValue(topic, out backlog))
            {
                // The replay happens before the callback is added, so a backlogged message reaches
                // this callback once, not twice.
                for (int i = 0; i < backlog.Count; i++) { callback(topic, backlog[i]); }
            }
            
            List<Action<string, object>> subscribers;

            if (!this.subscribers.TryGetValue(topic, out subscribers))
            {
                subscribers = new List<Action<string, object>>();
                this.subscribers.Add(topic, subscribers);                
            }

            subscribers.Add(callback);
        }
    }

    public class PropertyChangedMessage
    {
        public readonly object sender;
        public readonly string propertyName;
        public readonly object propertyValue;

        public PropertyChangedMessage(object sender, string propertyName)
        {
            this.sender = sender;
            this.propertyName = propertyName;
            // Captures a snapshot when the message is created. GetCurrentPropertyValue can read
            // the value again later, and the result may differ.
            this.propertyValue = GetCurrentPropertyValue();
        }

        public object GetCurrentPropertyValue()
        {
            // propertyName must name a public instance property on the sender's runtime type.
            // Otherwise GetProperty returns null and this line throws.
            return sender.GetType().GetProperty(propertyName).GetValue(sender, null);
        }
    }
}
