namespace Cyrodor.UI.Core.API.Utils
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Owns a set of TaskControllers and disposes all of them together.
    /// </summary>
    public class TaskHolder : IDisposable
    {
        readonly object lockObject = new object();

        List<TaskController> items = new List<TaskController>();

        public void Add(TaskController task)
        {
            lock (lockObject)
            {
                items.Add(task);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Remove(TaskController task)
        {
            lock (lockObject)
            {
                // Removing a controller does not dispose it.
                items.Remove(task);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (lockObject)
                {
                    if (items != null)
                    {
                        // This is why we have TaskController holdering here
                        // To save the life time of the Task controller
                        // to be disposed and terminate any process that is still executing
                        foreach (TaskController tc in items)
                        {
                            tc.Dispose();
                        }

                        // After Dispose the list is null, so a later Add or Remove throws
                        // NullReferenceException.
                        items = null;
                    }
                }
            }
        }
    }
}
