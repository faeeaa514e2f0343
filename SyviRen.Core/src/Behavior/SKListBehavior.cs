/*
 * Connects a bound view model's cell list and its optional paging signals to an update list and a
 * paging adapter. DoBinding registers callbacks that push each new item list into the list. Only
 * when paging is enabled on the adapter at bind time does it also forward the has-next-page flag
 * and the next-page action to the adapter. Pause saves the first visible position and Resume
 * restores it, and a new item list resets that saved position to zero.
 */
using Cyrodor.UI.Core.API.Behavior;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq.Expressions;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Behavior{
	public class SKListBehavior : IDisposable,  IBehavior {

		private IPagingAdapter adapter;

		public SKListBehavior (IUpdateList updateList, IPagingAdapter anAdapter)	{

			List = updateList;
			adapter = anAdapter;
		}

		public bool EnablePaging {

			set { adapter.PagingEnabled = value;	}
			get { return adapter.PagingEnabled; } 
		}

		public IUpdateList List {

			get;
			private set;
		}

		public Action<IImmutableList<ICellModel>, IImmutableList<ICellModel>> UpdateListAction {

			set;
			get;
		}

		#region IDisposable implementation

		public void Dispose (){

			Dispose (true);

			GC.SuppressFinalize (this);
		}
		#endregion

		#region IBehavior implementation

		public void DoBinding (Binding bindingView) {

			bindingView.Bind<IListable<ICellModel>, IImmutableList<ICellModel>>(m => m.ItemList, UpdateList);

			// EnablePaging is read once here, so changing it after binding neither adds nor
			// removes the paging bindings.
			if(EnablePaging){

				bindingView.Bind<IPaginatedModel<ICellModel>, Boolean?>(m => m.HasNextPage, UpdateHasNextPage);
				bindingView.Bind<IPaginatedModel<ICellModel>, Action>(m => m.GetNextPage, SetGetNextPage);
			}
		}

		private int currentVisiblePosition;

		#endregion


		#region IBehavior implementation

		public void OnCreate () {}

		public void Pause (){

			if(isDisposed){
				return;
			}

			currentVisiblePosition =  List.FirstVisiblePosition;
		}

		public void PauseTransitionComplete () {}

		public void Resume (){

			if (isDisposed) {
				return;
			}

			// UpdateList sets the saved position to zero, so a list replaced after Pause is not
			// scrolled back on Resume.
			if(currentVisiblePosition > 0 && List != null){

				List.FirstVisiblePosition =	currentVisiblePosition;
			}
		}

		public void ResumeTransitionComplete () {}

		#endregion

		private bool isDisposed;

		protected virtual void Dispose(bool disposing){

			// The flag is set even when disposing is false, so every guarded callback and
			// lifecycle method returns early afterwards.
			isDisposed = true;

			if(disposing){

				UpdateListAction =	null;
				adapter = null;
				List = null;
			}
		}

		protected virtual void UpdateList (IImmutableList<ICellModel> old, IImmutableList<ICellModel> value) {

			if (isDisposed) {
				return;
			}

			List.UpdateListData (value);

			UpdateListAction?.Invoke (old, value);

			currentVisiblePosition =  0;
		}

		private void SetGetNextPage(Action old, Action value){

			if(isDisposed){
				return;
			}

			adapter.GetNextPage =	value;
		}

		private void UpdateHasNextPage (bool? old, bool? hasNextPage) {

			if(isDisposed){
				return;
			}

			// A null flag leaves both the adapter and the list unchanged.
			if(hasNextPage.HasValue){

				adapter.HasNextPage =	hasNextPage.Value;

				// This runs after the adapter is updated, so the list is invalidated against the
				// new paging flag.
				List.InvalidateList ();
			}
		}
	}
}
