/*
 * Base for models that show an immutable item list. OnCreate marks the model Loading. Each
 * assignment of ItemList notifies listeners, sets Done, and later passes the replaced list, which
 * is null on first use, to ClearListBinding on the UI thread.
 */
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.Core.Model
{
	public abstract class ListModel<TType> : RetryModel, IListable<TType>
	{
		private IImmutableList<TType> items;

		public virtual IImmutableList<TType> ItemList
		{
			get
			{
				return items;
			}
			protected set
			{
				IImmutableList<TType> tmpList = items;
				items = value;

				NotifyPropertyChanged(nameof(ItemList));
				UIThread.Post(() => ClearListBinding(tmpList));
				Status = LoadingStatus.Done;
			}
		}

		public override void OnCreate ()
		{
			base.OnCreate();
			Status = LoadingStatus.Loading;
		}

		protected ListModel (IUIThreadQueue uiThread) : base(uiThread)
		{
		}

		protected virtual void ClearListBinding (IImmutableList<TType> oldList)
		{
		}
	}
}
