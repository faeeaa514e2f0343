using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Threading;
using IListAdapter = Cyrodor.UI.Core.API.List.IListAdapter;

namespace Cyrodor.UI.Android.API.List
{
	/// <summary>
	/// Adapter between the Android ListView and CyrodorList items.
	/// </summary>
	public class CyrodorListAdapter : ArrayAdapter
	{
		/// <summary>
		/// Queue which each UI operation is executed on.
		/// </summary>
		private readonly IUIThreadQueue uiThread;

		/// <summary>
		/// Adapter to the base list functionality.
		/// </summary>
		private IListAdapter baseListAdapter;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CyrodorListAdapter"/> class.
		/// </summary>
		/// <param name="context">Context in which the list is rendered.</param>
		/// <param name="aBaseListAdapter">Adapter to the base list functionality.</param>
		/// <param name="aUiThread">Queue which each UI operation is executed on</param>
		public CyrodorListAdapter( Context context, IListAdapter aBaseListAdapter, IUIThreadQueue aUiThread )
			: base( context, -1 )
		{
			// The UI queue is kept because ItemList updates are posted to it rather than applied
			// at once.
			this.uiThread = aUiThread;
			this.baseListAdapter = aBaseListAdapter;
		}

		/// <summary>
		/// Gets or sets the total number of type the ListView will be asked to display.
		/// </summary>
		public static int TypeCount { get; set; }

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The size of the data set managed by this adapter.</value>
		public override int Count => this.baseListAdapter?.GetItemCount() ?? 0;

		/// <summary>
		/// Gets the view type count.
		/// </summary>
		/// <value>The total number of types that this adapter's views will have.</value>
		public override int ViewTypeCount => TypeCount + 1;

		/// <summary>
		/// Gets or sets the item list.
		/// </summary>
		/// <value>The item list.</value>
		public IImmutableList<ICellModel> ItemList
		{
            get
            {
                return baseListAdapter?.ItemList;
            }
			set
			{
				// The setter returns before the list changes; the new items and the notify happen
				// together later on the UI queue, so a read right after a set can return the old
				// list.
				this.uiThread.Post( () =>
				{
					if( this.baseListAdapter != null )
					{
						this.baseListAdapter.ItemList = value;
						this.NotifyDataSetChanged();
					}
				} );
			}
        }

        /// <summary>
		/// Returns true if all items are enabled.
		/// </summary>
		/// <returns><c>true</c>, if all items are enabled, <c>false</c> otherwise.</returns>
		public override bool AreAllItemsEnabled()
		{
			return true;
		}

		/// <summary>
		/// GetItem - is required but never called.
		/// </summary>
		/// <returns>The item.</returns>
		/// <param name="position">Position.</param>
		public override Java.Lang.Object GetItem( int position )
		{
			return null;
		}

		/// <summary>
		/// GetItemId - is required but never called.
		/// </summary>
		/// <returns>The item identifier.</returns>
		/// <param name="position">Position.</param>
		public override long GetItemId( int position )
		{
			return 0;
		}

		/// <summary>
		/// Gets the type of the item view.
		/// </summary>
		/// <returns>The type of the item view.</returns>
		/// <param name="position">Position.</param>
		public override int GetItemViewType( int position )
		{
			// Non-reusable items return -1, which Android treats as a type to ignore, so their
			// rows are never recycled.
			return IsPositionALoader( position ) == true
                ? ViewTypeCount - 1 //The laoder must be the last TypeID
                : this.ItemList[ position ].Reusable == true ? this.ItemList[ position ].ItemType : -1;
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <returns>The view.</returns>
		/// <param name="position">Position.</param>
		/// <param name="convertView">Convert view.</param>
		/// <param name="parent">Parent.</param>
		public override View GetView( int position, View convertView, ViewGroup parent )
		{
			// The cast throws if a recycled row is not an ICellNativeView.
			ICellNativeView nativeView = (ICellNativeView)convertView;

			// The base adapter builds or refills the cell; the result must be an AndroidCellView
			// or the cast throws.
			return (AndroidCellView)this.baseListAdapter.GetCellView( nativeView, position );
		}

		/// <summary>
		/// Returns true if the item at the specified position is not a separator. <seealso cref="ArrayAdapter.IsEnabled(int)"/>
		/// </summary>
		/// <returns><c>true</c>, if enabled was ised, <c>false</c> otherwise.</returns>
		/// <param name="position">Position.</param>
		public override bool IsEnabled( int position )
		{
            // A null list, or the loader row, counts as disabled; for example, with 3 items,
            // position 3 is the loader and is never enabled.
            return ItemList != null && !this.IsPositionALoader( position ) && ItemList[ position ].IsEnabled;
		}

		/// <summary>
		/// Called when a Cell is clicked.
		/// </summary>
		/// <param name="sender">The event sender.</param>
		/// <param name="position">The position in the list of the item which was clicked.</param>
		public void OnClick( Object sender, int position )
		{
			// Sender must be an AndroidCellView; position is not passed on.
			this.baseListAdapter?.OnItemClick( (AndroidCellView)sender );
		}

		/// <summary>
		/// Free up resources.
		/// </summary>
		/// <param name="disposing">If set to <c>true</c> disposing.</param>
		protected override void Dispose( Boolean disposing )
		{
			if ( disposing == true )
			{
				this.baseListAdapter.Dispose();
				this.baseListAdapter = null;
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Determines if the list item at the specified position is loader.
		/// </summary>
		/// <returns><c>true</c> if is position a loader the specified position; otherwise, <c>false</c>.</returns>
		/// <param name="position">Position.</param>
		private bool IsPositionALoader( int position )
		{
			// The loader sits one past the last item: with 5 items it is at position 4+1 = 5.
			// ItemList must not be null here.
			return position == this.ItemList.Count;
		}
	}
}
