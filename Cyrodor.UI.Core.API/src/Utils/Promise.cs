/*
 * Implements a one-shot promise that ends in exactly one of fulfilled, failed or cancelled.
 * Fulfill, Fail and Cancel all go through ChangeState, which under the lock lets only the first
 * transition out of Unfulfilled through and then runs Resolve outside the lock. Subscribers
 * register through the event accessors: before resolution they join a handler delegate, and after
 * it they are invoked at once if the final state matches. ChainResultTo forwards this promise's
 * outcome into another promise.
 */
namespace Cyrodor.UI.Core.API.Utils
{
    using System;
    using System.Linq;

    public class Promise<TThen, TOtherwise> : IPromise
    {
       private readonly object lockObject = new object();

        private TOtherwise otherwiseParam;

        /// <summary>
        /// Moves out of Unfulfilled at most once; every later Fulfill, Fail or Cancel finds it
        /// resolved and changes no state.
        /// </summary>
        private State state = State.Unfulfilled;

        private TThen thenParam;

        public event Action OnAlways
        {
            add
            {

                // Delegates equal to one already subscribed are ignored, so the same method on the
                // same target is added once.
                if (!alwaysHandler.GetInvocationList().Contains(value))
                {
                    var isResolved = false;
                    lock (lockObject)
                    {
                        if (!IsResolved())
                        {
                            this.alwaysHandler += value;
                        }
                        else if (State.Failed == this.state || State.Fulfilled == this.state)
                        {
                            // Always handlers run after fulfilment or failure but not after
                            // cancellation; a late subscriber to a cancelled promise is dropped
                            // without being called.
                            isResolved = true;
                        }
                    }

                    if (isResolved)
                    {
                        value?.Invoke();
                    }
                }
            }

            remove
            {
                this.alwaysHandler -= value;
            }
        }

        public event Action<TOtherwise> OnOtherwise
        {
            add
            {
                if (!otherwiseHandler.GetInvocationList().Contains(value))
                {
                    var isResolved = false;
                    lock (lockObject)
                    {
                        if (!IsResolved())
                        {
                            this.otherwiseHandler += value;
                        }
                        else if (State.Failed == this.state)
                        {
                            // A late OnOtherwise subscriber runs only if the promise failed, and
                            // receives the stored failure value.
                            isResolved = true;
                        }
                    }

                    if (isResolved)
                    {
                        value?.Invoke(otherwiseParam);
                    }
                }
            }

            remove
            {
                this.otherwiseHandler -= value;
            }
        }

        public event Action<TThen> OnThen
        {
            add
            {
                if (!thenHandler.GetInvocationList().Contains(value))
                {
                    var isResolved = false;
                    lock (lockObject)
                    {
                        if (!IsResolved())
                        {
                            this.thenHandler += value;
                        }
                        else if (State.Fulfilled == this.state)
                        {
                            isResolved = true;
                        }
                    }

                    if (isResolved)
                    {
                        value?.Invoke(thenParam);
                    }
                }
            }

            remove
            {
                this.thenHandler -= value;
            }
        }

        /// <summary>
        /// Handlers start as no-op delegates and Resolve resets them to no-ops, so they can be
        /// invoked and their invocation lists read without null checks.
        /// </summary>
        Action<TThen> thenHandler = b => { };

        Action<TOtherwise> otherwiseHandler = b => { };

        Action alwaysHandler = () => { };

        Action cancelHandler = () => { };

        /// <summary>
        /// Private, so only this class subscribes to cancellation; unlike the public events it has
        /// no duplicate check.
        /// </summary>
        private event Action OnCancel
        {
            add
            {
                var isResolved = false;

                lock (lockObject)
                {
                    if (!IsResolved())
                    {
                        this.cancelHandler += value;
                    }
                    else if (State.Cancelled == this.state)
                    {
                        isResolved = true;
                    }
                }

                if (isResolved)
                {
                    value?.Invoke();
                }
            }

            remove
            {
                this.cancelHandler -= value;
            }
        }

        enum State
        {
            Unfulfilled,
            Fulfilled,
            Failed,
            Cancelled
        }

        public void Cancel()
        {
            ChangeState(State.Cancelled);
        }

        public void ChainResultTo<TOtherThen, TOtherOtherwise>(Promise<TOtherThen, TOtherOtherwise> promise)
           where TOtherThen : TThen
           where TOtherOtherwise : TOtherwise
        {
            // The as conversion succeeds only when the target has exactly this promise's type
            // arguments, since generic classes are not variant; in that case outcomes are
            // forwarded directly.
            Promise<TThen, TOtherwise> toChainedPromise = promise as Promise<TThen, TOtherwise>;

            if (null == toChainedPromise)
            {
                toChainedPromise = new Promise<TThen, TOtherwise>();
                // For a target with narrower type arguments an intermediate promise casts each
                // value down; for example, with TThen object and TOtherThen string, fulfilling
                // with a non-string throws InvalidCastException here.
                toChainedPromise.OnThen += param => promise.Fulfill((TOtherThen) param);
                toChainedPromise.OnOtherwise += param => promise.Fail((TOtherOtherwise) param);
                toChainedPromise.OnCancel += promise.Cancel;
            }

            // These subscriptions fire immediately if this promise is already resolved.
            this.OnThen += param => toChainedPromise.Fulfill(param);
            this.OnOtherwise += param => toChainedPromise.Fail(param);
            this.OnCancel += toChainedPromise.Cancel;
        }

        /// <summary>
        /// The value is stored before the state change so that Resolve and late subscribers read
        /// it.
        /// </summary>
        public void Fail(TOtherwise param)
        {
            otherwiseParam = param;
            ChangeState(State.Failed);
        }

        public void Fulfill(TThen param)
        {
            thenParam = param;
            ChangeState(State.Fulfilled);
        }

        public bool IsResolved()
        {
            return state != State.Unfulfilled;
        }

        void ChangeState(State newState)
        {
            bool hasChanged = false;

            lock (lockObject)
            {
                // Checking and setting the state under one lock lets exactly one of concurrent
                // Fulfill, Fail and Cancel calls win.
                if (State.Unfulfilled == state)
                {
                    state = newState;
                    hasChanged = true;
                }
            }

            if (hasChanged)
            {
                Resolve();
            }
        }

        /// <summary>
        /// The untyped entry points cast the data, so a value of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        void IPromise.Fail(object data)
        {
            Fail((TOtherwise)data);
        }

        void IPromise.Fulfill(object data)
        {
            Fulfill((TThen) data);
        }

        /// <summary>
        /// Runs outside the lock; a subscriber arriving once the state has changed is invoked
        /// directly instead of joining these handlers.
        /// </summary>
        private void Resolve()
        {
            if (state == State.Cancelled)
            {
                cancelHandler();
            }
            else
            {
                if (state == State.Fulfilled)
                {
                    thenHandler(thenParam);
                }
                else
                {
                    otherwiseHandler(otherwiseParam);
                }

                alwaysHandler();
            }

            // Resetting to no-ops drops references to subscribers once they have run.
            thenHandler = b => { };
            otherwiseHandler = b => { };
            alwaysHandler = () => { };
            cancelHandler = () => { };
        }
    }
}
