/*
 * Binds an Android EditText to the shared text-field contract, exposing its hint and text and
 * forwarding two callbacks. Text changes call the stored action with the current Text, and five
 * IME actions call the return action. Only the most recent change action is kept, and it is
 * dropped on dispose.
 */
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using System;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>Edit Text implementation</summary>
    public class EditTextImp : DisposablePropertyImp<EditText>, IEditTextPropertyImp
    {
        private Action<string> action;

        private Action onReturnAction;

        public int TextWidth { get; }

        public string Hint
        {
            get
            {
                return NativeView.Hint;
            }

            set
            {
                NativeView.Hint = value;
            }
        }

        public Action OnReturnAction
        {
            get
            {
                return onReturnAction;
            }

            set
            {
                onReturnAction = value;
                // A listener is installed only for a non-null action, and each new value replaces
                // the earlier listener on the view.
                if(onReturnAction != null)
                {
                    NativeView.SetOnEditorActionListener(new EditTextListener() { OnReturn = onReturnAction});
                }
            }
        }

        public string Text
        {
            get
            {
                return NativeView.Text;
            }

            set
            {
                NativeView.Text = value;
            }
        }

        /// <summary>
        /// Subscribes before storing the action; a later call replaces the action rather than
        /// adding another subscriber.
        /// </summary>
        public void SetAfterTextChanged(Action<string> editAction)
        {
            InitAfterTextChanged();

            action = editAction;
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing == true) {
                action = null;
            }

            base.Dispose(disposing);
        }

        private void InitAfterTextChanged()
        {
            // Removing before adding keeps exactly one subscription, however many times
            // SetAfterTextChanged runs.
            NativeView.AfterTextChanged -= OnAfterTextChanged;
            NativeView.AfterTextChanged += OnAfterTextChanged;
        }

        private void OnAfterTextChanged(object sender, AfterTextChangedEventArgs args)
        {
            // Reads Text again at invoke time instead of taking it from the event args, so the
            // callback gets the full current string.
            action?.Invoke(Text);
        }

        private class EditTextListener : Java.Lang.Object, TextView.IOnEditorActionListener
        {
            public Action OnReturn { private get; set; }

            public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
            {
                switch (actionId)
                {
                    case ImeAction.Done:
                    case ImeAction.Next:
                    case ImeAction.Go:
                    case ImeAction.Search:
                    case ImeAction.Send:
                        OnReturn?.Invoke();
                        break;
                }
                // Returning false marks the action as not consumed, so the default IME behaviour
                // still runs after the callback.
                return false;
            }
        }
    }
}
