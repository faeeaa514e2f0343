using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Threading
{
    /// <summary>
    /// First-in first-out list of actions, safe to fill from any thread while its owner drains it.
    /// </summary>
    public class ActionQueue : IDisposable
    {
        private readonly object lockObject = new object();
        private readonly LinkedList<Action> actions = new LinkedList<Action>();

        /// <summary>
        /// Takes the oldest action out of the queue, or null when it is empty.
        /// </summary>
        public Action PopFirst
        {
            get
            {
                lock (lockObject)
                {
                    if (actions.Count == 0)
                    {
                        return null;
                    }

                    var action = actions.First.Value;
                    actions.RemoveFirst();
                    return action;
                }
            }
        }

        public void QueueAction(Action action)
        {
            lock (lockObject)
            {
                actions.AddLast(action);
            }
        }

        /// <summary>
        /// Removes every queued run of the given action instance.
        /// </summary>
        public void Cancel(Action action)
        {
            lock (lockObject)
            {
                while (actions.Remove(action))
                {
                }
            }
        }

        public void Dispose()
        {
            lock (lockObject)
            {
                actions.Clear();
            }
        }
    }
}
