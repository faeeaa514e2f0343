/*
 * Collects a dialog's content through chained setters, then turns it into an IDialog by passing
 * itself to an ISystemDialogBuilder, which does the platform-specific work. DialogTextField
 * describes an optional text input: its initial text, a maximum length that defaults to 32
 * characters, and a callback that receives the entered text.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Core.API.Dialog
{
    public class DialogTextField
    {
        public string DefaultInputValue { get; set; } = string.Empty;
        public int MaxInputLength { get; set; } = 32;

        public DialogTextField(Action<string> actionOnCompletion)
        {
            ActionOnCompletion = actionOnCompletion;
        }

        public Action<string> ActionOnCompletion { get; set; }
    }


    public class SystemDialogBuilder : IDialogBuilder
    {
        // ReSharper disable once InconsistentNaming used for thread safe object lock
        private static readonly object LOCK_OBJECT = new Object();
        /// <summary>
        /// Shared by every instance; it is resolved from ServiceLocator once, on the first Build
        /// that runs without a TestBuilder.
        /// </summary>
        private static ISystemDialogBuilder _builder;

        /// <summary>
        /// When set, every Build of this class and of StyledDialogBuilder returns this builder's
        /// result instead.
        /// </summary>
        public static ISystemDialogBuilder TestBuilder { get; set; }       //Used for testing purpose only

        public List<DialogButton> Buttons { get; } = new List<DialogButton>();

        /// <summary>
        /// Starts as a no-op, so it can be invoked without a null check until
        /// SetDefaultCancelAction replaces it.
        /// </summary>
        public Action DefaultCancelAction { get; private set; } = () => { };

        public bool IsDismissible { get; private set; } = true;

        public string Message { get; private set; }

        public DialogTextField TextField { get; private set; }

        public string Title { get; private set; }

        public virtual IDialog Build()
        {
            if (TestBuilder != null)
            {
                return TestBuilder.Build(this);
            }

            // Double-check locking, thread safe
            if (_builder == null)
            {
                // The second null check inside the lock stops two threads that both saw null from
                // each resolving a builder.
                lock (LOCK_OBJECT)
                {
                    if (_builder == null)
                    {
                        _builder = ServiceLocator.GetService<ISystemDialogBuilder>();
                    }
                }
            }

            return _builder.Build(this);
        }

        public SystemDialogBuilder AddButton(DialogButton button)
        {
            Buttons.Add(button);
            return this;
        }

        public SystemDialogBuilder AddButtons(params DialogButton[] buttons)
        {
            Buttons.AddRange(buttons);
            return this;
        }

        public SystemDialogBuilder ClearButtons()
        {
            Buttons.Clear();
            return this;
        }

        public SystemDialogBuilder SetDefaultCancelAction(Action action)
        {
            DefaultCancelAction = action;
            return this;
        }

        public SystemDialogBuilder SetIsDismissible(bool isDismissible)
        {
            IsDismissible = isDismissible;
            return this;
        }

        public SystemDialogBuilder SetMessage(string message)
        {
            Message = message;
            return this;
        }

        public SystemDialogBuilder SetTextField(DialogTextField textField)
        {
            TextField = textField;
            return this;
        }

        public SystemDialogBuilder SetTitle(string title)
        {
            Title = title;
            return this;
        }
    }
}
