/*
 * Lets a caller give one Action that receives the clicked item's view and position instead of
 * subscribing to ItemClick itself. SetItemClickAction hooks the private handler into ItemClick and
 * stores the action, which the handler invokes on each click. Dispose unhooks the handler, drops
 * the action, and disposes and clears the adapter.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Cyrodor.UI.Android.API.Component
{
    public class CyrodorListView : ListView
    {
        //-- Variables
        Action<View, int> itemAction;

        //-- Initialisation
        #region Initialisation

        public CyrodorListView(Context context) : base(context)
        {
        }

        public CyrodorListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CyrodorListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        protected CyrodorListView(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        //-- Interface
        #region Interface

        public void SetItemClickAction(Action<View, int> itemClickAction)
        {
            InitItemClick();
            itemAction = itemClickAction;
        }

        #endregion

        //-- Private
        #region Private

        private void InitItemClick()
        {
            // Removing before adding keeps a single subscription however often SetItemClickAction
            // is called, so one click never runs the action twice.
            ItemClick -= OnItemClick;
            ItemClick += OnItemClick;
        }

        private void OnItemClick(object sender, AdapterView.ItemClickEventArgs eventArgs)
        {
            // The null check covers an action passed as null or cleared by Dispose.
            itemAction?.Invoke(eventArgs.View, eventArgs.Position);
        }

        #endregion

        //-- Override
        #region Override

        protected override void Dispose(bool disposing)
        {
            // The event, action and adapter are released only on the disposing path, not from a
            // finalizer.
            if (disposing)
            {
                //Unsubscribe the event
                ItemClick -= OnItemClick;
                itemAction = null;

                //Release the adapter
                if (Adapter != null)
                {
                    Adapter.Dispose();
                    Adapter = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
