/*
 * Pairs one reusable Java Runnable with a replaceable Action and a reference count. When Android
 * runs the Runnable, it passes this object to the callback given at construction, so the owner
 * decides what, if anything, to invoke.
 */
using System;

namespace Cyrodor.UI.Android.API.Threading
{
    class RunnableAction
    {
        private Action<RunnableAction> callback;
        
        public RunnableAction(Action<RunnableAction> execute)
        {
            callback = execute;
            Runnable = new Java.Lang.Runnable(Run);
        }

        public Action Action { get; set; }

        public int RefCount { get; set; }

        public Java.Lang.Runnable Runnable { get; private set; }

        public void Clear()
        {
            RefCount = 0;
            Action = null;
        }

        public void Dispose()
        {
            Clear();

            Runnable.Dispose();
            callback = null;
            Runnable = null;
        }

        private void Run()
        {
            callback.Invoke(this);
        }
    }
}
