/*
 * Base for a screen controller that owns a model, a view holder, the created view, a list of
 * behaviours and a view binding. The navigation controller drives it through CreateView and then a
 * state machine: Resume and ResumeTransitionComplete, then Pause and PauseTransitionComplete. Each
 * step only runs from the states listed in its guard, then forwards to the model and to each
 * behaviour. Subclasses fill in SetupView and DoBinding, and can add behaviours in
 * OnCreateBehaviour. Dispose pauses first, then disposes behaviours, view, binding and the held
 * instances, at most once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.ViewModel;
using UIElement_Container_IUIElementContainer = Cyrodor.UI.Core.API.UIElement.Container.IUIElementContainer;

namespace Cyrodor.UI.Core.API.Controller
{
	public abstract class Controller<TModel, TViewHolder> :
		IController
		where TModel : class, IModel
		where TViewHolder : class, IViewHolder
	{
		public ICyrodorNavigationController NavigationController { get; set; }

		public ControllerState State { get; private set; }

		public virtual string Title
		{
			get { return null; }
		}

		public HeaderComponents HeaderComponents { get; protected set; }

		public string PageID { get; set; }

		protected InstanceHolder InstanceHolder { get; } = new InstanceHolder();

		public IUIElement View { get; set; }

		public bool IsRotating { get; set; }

		private readonly List<IBehavior> behaviours = new List<IBehavior>();
		private readonly Binding viewBinding = new Binding();
		private bool backEnabled = true;

		protected Controller(TModel model, TViewHolder viewHolder)
		{
			// Model and view holder pass through InstanceHolder, which is disposed in
			// Dispose(bool).
			Model = InstanceHolder.Hold(model);
			ViewHolder = InstanceHolder.Hold(viewHolder);
		}

		protected TViewHolder ViewHolder { get; }

		public virtual bool OnBackPressed()
		{
			// The first back press pops this controller and disables any further back handling for
			// the instance, so a repeated press returns false and does not pop again.
			if (backEnabled)
			{
				NavigationController.Pop(true);
				backEnabled = false;
				return true;
			}
			return false;
		}

		public void Hide()
		{
			View.Visibility = Visibility.Gone;

			Pause();
		}

		public void AddBehaviour(IBehavior behavior)
		{
			// Duplicate adds are ignored, so each behaviour receives each lifecycle call once.
			if (!behaviours.Contains(behavior))
			{
				behaviours.Add(behavior);
			}
		}

		public void RemoveBehaviour(IBehavior behavior)
		{
			behaviours.Remove(behavior);
		}

		public void CreateView()
		{
			// Starting in PauseTransitionCompleted is what lets the first Resume call pass its
			// guard.
			State = ControllerState.PauseTransitionCompleted;
			Model.OnCreate();
			OnCreateView();
			// Behaviours added in this hook are created and bound in the loops below; behaviours
			// added later miss OnCreate and DoBinding.
			OnCreateBehaviour();
			foreach (IBehavior behavior in behaviours)
			{
				behavior.OnCreate();
			}
			SetupView();
			DoBinding(viewBinding);
			foreach (IBehavior behavior in behaviours)
			{
				behavior.DoBinding(viewBinding);
			}
		}

		public void Dispose()
		{
			try
			{
				// Pause may throw from model or behaviour code; the exception is swallowed so the
				// disposal below still runs.
				Pause();
			}
			catch { }
			// The Disposed state makes repeated Dispose calls do nothing beyond the Pause attempt.
			if (State != ControllerState.Disposed)
			{
				State = ControllerState.Disposed;
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public void Pause()
		{
			// Pausing is accepted only from the two resumed states, so calling it on an already
			// paused or created controller does nothing.
			if (State == ControllerState.ResumeTransitionCompleted
				|| State == ControllerState.Resumed)
			{
				State = ControllerState.Paused;
				OnPause();
			}
		}

		public void PauseTransitionComplete()
		{
			if (State == ControllerState.Paused)
			{
				State = ControllerState.PauseTransitionCompleted;
				OnPauseTransitionCompleted();
			}
		}

		public void Resume()
		{
			// Resume is accepted from either pause state, so a controller paused but not yet past
			// its pause transition can be resumed again.
			if (State == ControllerState.PauseTransitionCompleted
				|| State == ControllerState.Paused)
			{
				State = ControllerState.Resumed;
				OnResume();
			}
		}

		public void ResumeTransitionComplete()
		{
			if (State == ControllerState.Resumed)
			{
				State = ControllerState.ResumeTransitionCompleted;
				OnResumeTransitionCompleted();
			}
		}

		public void SetBindingSource(INotifyPropertyChanged source)
		{
			// The source is only assigned when it differs, so repeated resumes do not re-bind the
			// same model.
			if (!Equals(viewBinding.BindingSource, source))
			{
				viewBinding.BindingSource = source;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (IBehavior behavior in behaviours)
				{
					behavior.Dispose();
				}
				View?.Dispose();
				View = null;
				viewBinding.Dispose();
				InstanceHolder.Dispose();
				behaviours.Clear();
			}
		}

		protected TModel Model { get; private set; }

		protected abstract void DoBinding(Binding bindingView);

		protected virtual void OnConfigChanged(DeviceConfig newConfig)
		{
		}

		protected virtual void OnCreateBehaviour()
		{
		}

		protected virtual void OnCreateHeaderComponents()
		{
		}

		protected virtual void OnCreateView()
		{
			View = ViewHolder.CreateView();
			// The header components are built after the view exists, so a subclass hook can refer
			// to View.
			CreateHeaderComponents();
		}

		protected virtual void OnPause()
		{
			// The model is paused before the behaviours, and on pause-transition completion the
			// behaviours go first; resume order is likewise behaviours then model.
			Model?.Pause();
			foreach (IBehavior behavior in behaviours)
			{
				behavior.Pause();
			}
		}

		protected virtual void OnPauseTransitionCompleted()
		{
			foreach (IBehavior behavior in behaviours)
			{
				behavior.PauseTransitionComplete();
			}
			Model?.PauseTransitionComplete();
		}

		protected virtual void OnResume()
		{
			foreach (IBehavior behavior in behaviours)
			{
				behavior.Resume();
			}
			if (Model != null)
			{
				Model.Resume();
				// Each resume makes the model the binding source again, after the model's own
				// Resume.
				SetBindingSource(Model);
			}
		}

		protected virtual void OnResumeTransitionCompleted()
		{
			foreach (IBehavior behavior in behaviours)
			{
				behavior.ResumeTransitionComplete();
			}
			Model?.ResumeTransitionComplete();
		}

		protected abstract void SetupView();

		private void CreateHeaderComponents()
		{
			// Defaults: the title from the virtual Title property and a back button on the left;
			// OnCreateHeaderComponents can then change them.
			HeaderComponents = new HeaderComponents()
			{
				Title = Title,
				LeftNavigationItem = HeaderElement.BackButton
			};
			OnCreateHeaderComponents();
		}
	}
}
