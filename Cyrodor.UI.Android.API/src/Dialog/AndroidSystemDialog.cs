using System;
using Android.Content;
using Cyrodor.UI.Core.API.Dialog;
using View = Android.Views.View;

namespace Cyrodor.UI.Android.API.Dialog
{
    /// <summary>
    /// A platform dialog showing a built system dialog: Show runs the dismiss action once it goes
    /// away, a cancel (back, outside tap) runs OnCancel.
    /// </summary>
    public class AndroidSystemDialog : global::Android.App.Dialog, IDialog
    {
        private Action onDismissed;

        public AndroidSystemDialog(Context context, int themeResId) : base(context, themeResId)
        {
            DismissEvent += (sender, e) =>
            {
                var action = onDismissed;
                onDismissed = null;
                action?.Invoke();
            };
            CancelEvent += (sender, e) => OnCancel?.Invoke();
        }

        public Action OnCancel { get; set; }

        public bool IsDismissible => CanceledOnTouchOutside;

        public void SetContentView(IDisposable nativeView)
        {
            base.SetContentView((View) nativeView);
        }

        public void Close()
        {
            Dismiss();
        }

        public void Show(Action onDismissed)
        {
            this.onDismissed = onDismissed;
            Show();
        }
    }
}
