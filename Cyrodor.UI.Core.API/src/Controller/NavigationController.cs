/*
 * Keeps a stack of screen controllers, with the last list entry on top, and switches the visible
 * one on push, pop, insert and root changes. Each operation first edits the list, then hands the
 * outgoing and incoming controllers to SwitchControllerFromTo. That method creates the incoming
 * view if needed, adds it to the container, resumes the new controller, pauses the old one,
 * updates the header and either animates or finishes at once. Calls that arrive while a switch is
 * running are queued and run one after another. Split-view controllers get their own delegating
 * navigation controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

using UIElement_Container_IUIElementContainer = Cyrodor.UI.Core.API.UIElement.Container.IUIElementContainer;

namespace Cyrodor.UI.Core.API.Controller
{
	/// <summary>
	/// Shared default values, a 250 ms duration and ease-out easing, held in mutable static fields.
	/// </summary>
	public static class AnimationSettings
	{
		public static int TransitionDurationMS = 250;

		public static AnimationEasing TransitionInterpolator = AnimationEasing.EaseOut;
	}

	public class NavigationController : BaseNavigationController
	{
		private readonly List<IController> controllers = new List<IController>();
		/// <summary>
		/// Holds switches requested while another switch is still running; each finished switch
		/// runs the next queued one, which runs the next in turn.
		/// </summary>
		private readonly Queue<Action> transitionQueue = new Queue<Action>();
		private IAnimation currentInAnimation;
		private IAnimation currentOutAnimation;
		private HeaderElement header;
		private bool inTransition;
		private UIElement_Container_IUIElementContainer viewContainer;

		public NavigationController(IAppUserInteraction appUserInteraction, IDisplayTimeKeeper displayTimeKeeper)
			: base(displayTimeKeeper)
		{
			AppUserInteraction = appUserInteraction ?? throw new ArgumentNullException(nameof(appUserInteraction));
			AnimationDelegate = new Animation.Implementation.NavigationControllerAnimationDelegate();
		}

		public override IList<IController> Controllers => controllers;

		public override IController TopController => controllers.Count > 0 ? controllers.Last() : null;

		/// <summary>
		/// Determines animation technology used by the app.
		/// </summary>
		public INavigationControllerAnimationDelegate AnimationDelegate { get; set; }

		public IAppUserInteraction AppUserInteraction { get; private set; }

		public override HeaderElement Header
		{
			get => header; set
			{
				header = value;
				// Assigning a header wires its back action to NavigateBack, so the header's back
				// button goes through the top controller's OnBackPressed.
				header.BackAction = () => NavigateBack();
			}
		}
		public override UIElement_Container_IUIElementContainer ViewContainer
		{
			get => viewContainer; set
			{
				viewContainer = value;
				// The animation delegate must share the container the views are added to.
				AnimationDelegate.Container = viewContainer;
			}
		}

		public override void Insert<T>(T controller, int insertIndexFromTopOfStack)
		{
			SetNavigationController(controller);
			IController currentTopController = controllers.Count > 0 ? TopController : null;
			// The index counts down from the top: with 3 controllers, 0 inserts at position 3 (new
			// top) and 1 inserts at position 2, just below the top.
			controllers.Insert(controllers.Count - insertIndexFromTopOfStack, controller);
			// Only an insert at the top changes what is shown, and that switch is not animated;
			// the previous top stays in the stack undisposed.
			if (insertIndexFromTopOfStack == 0)
			{
				QueueControllerFromTo(currentTopController, false, controller, AnimationDirection.None, false);
			}
		}

		public override bool IsAlreadyInStack(Type controllerType)
		{
			return controllers.Any(controller => controller.GetType() == controllerType);
		}

		public override bool NavigateBack()
		{
			return TopController?.OnBackPressed() ?? false;
		}

		public override void Pop(bool animated)
		{
			// The root is never popped: with fewer than two controllers nothing happens.
			if (controllers.Count < 2)
			{
				return;
			}
			IController oldController = RemoveTop();
			// The removed controller is disposed once its transition ends.
			QueueControllerFromTo(oldController, true, TopController,
				animated ? AnimationDirection.LeftToRight : AnimationDirection.None, animated);
		}

		public override bool PopTo(Type controllerType, bool animated, bool removeDestinationFromStack)
		{
			if (controllers.Count < 2)
			{
				// With a single controller nothing is removed; the result only reports whether the
				// top is of the requested type.
				return TopController.GetType() == controllerType;
			}
			if (TopController.GetType() == controllerType)
			{
				if (removeDestinationFromStack)
				{
					Pop(animated);
				}
				return true;
			}
			bool viewFound = false;
			IController oldController = RemoveTop();
			IController controllerToSwitchTo = null;
			// Searches downward and stops above index 0, so the root is never removed or matched
			// here. Example: [A,B,C,D] with PopTo(B) removes D, disposes C, stops at B and
			// switches D to B; with removeDestinationFromStack it also disposes B and switches to
			// A.
			for (int i = controllers.Count - 1; i > 0; i--)
			{
				IController controller = controllers[i];
				if (controller.GetType() != controllerType)
				{
					controllers.RemoveAt(i);
					controller.Dispose();
				}
				else
				{
					if (removeDestinationFromStack)
					{
						controllers.RemoveAt(i);
						controller.Dispose();
					}
					viewFound = true;
					controllerToSwitchTo = TopController;
					break;
				}
			}
			// When no match is found, everything above the root has been removed, so the switch
			// goes to the root and false is returned.
			if (controllerToSwitchTo == null)
			{
				controllerToSwitchTo = TopController;
			}
			QueueControllerFromTo(oldController, true, controllerToSwitchTo,
				animated ? AnimationDirection.LeftToRight : AnimationDirection.None, animated);
			return viewFound;
		}

		public override void PopToRoot(bool animated)
		{
			if (controllers.Count < 2)
			{
				return;
			}
			IController oldController = RemoveTop();
			// Controllers between the root and the old top are disposed right away; the old top is
			// disposed after its transition.
			for (int i = controllers.Count - 1; i > 0; i--)
			{
				IController controller = controllers[i];
				controllers.RemoveAt(i);
				controller.Dispose();
			}
			QueueControllerFromTo(oldController, true, TopController,
				animated ? AnimationDirection.LeftToRight : AnimationDirection.None, animated);
		}

		public override void Push(IController controller, bool animated)
		{
			SetNavigationController(controller);
			// The previous top stays in the stack and is only paused, not disposed.
			IController currentTopController = controllers.Count == 0 ? null : TopController;
			controllers.Add(controller);
			QueueControllerFromTo(currentTopController, false, controller,
				animated ? AnimationDirection.RightToLeft : AnimationDirection.None, animated);
		}

		public override void PushLimitInstances(IController controller, int numberOfAllowedInstancesInStack,
			bool animated)
		{
			SetNavigationController(controller);
			Type type = controller.GetType();
			// How many existing instances of the type must go so that the new one fits the limit:
			// with 2 allowed and 2 present, 2 + 1 - 2 = 1.
			int numberOfViewControllerNeededToBeRemoved = Controllers.Count(vc => vc.GetType() == type)
				+ 1 - numberOfAllowedInstancesInStack;
			IController currentTopController = controllers.Count == 0 ? null : TopController;
			bool hasBeenDisposed = false;
			if (numberOfViewControllerNeededToBeRemoved > 0)
			{
				bool shouldRemove = false;
				int firstViewControllerRemovedIndex = -1;
				int count = 0;
				// Removal starts at the first matching instance and takes every later controller
				// as well, stopping just before the next matching instance once enough have been
				// counted. Example: [A,X1,B,X2,C] with a limit of 1 needs 2 removals and removes
				// X1,B,X2,C, leaving [A] before the new X is added.
				for (int i = 0; i < controllers.Count; i++)
				{
					IController vc = controllers[i];
					if (vc.GetType() == type)
					{
						if (numberOfViewControllerNeededToBeRemoved == 0)
						{
							break;
						}
						numberOfViewControllerNeededToBeRemoved--;
						shouldRemove = true;
						if (firstViewControllerRemovedIndex == -1)
						{
							firstViewControllerRemovedIndex = i;
						}
					}
					if (shouldRemove)
					{
						// The current top is not disposed here; its disposal is deferred to the
						// end of the switch so its view can still animate out.
						if (i == controllers.Count - 1)
						{
							hasBeenDisposed = true;
						}
						else
						{
							vc.Dispose();
						}
						count++;
					}
				}
				controllers.RemoveRange(firstViewControllerRemovedIndex, count);
			}
			controllers.Add(controller);
			QueueControllerFromTo(currentTopController, hasBeenDisposed, controller,
				animated ? AnimationDirection.RightToLeft : AnimationDirection.None, animated);
		}

		public override void PushUnique(IController controller, bool animated, bool replaceAnimated)
		{
			SetNavigationController(controller);
			Type newType = controller.GetType();
			bool animate = animated;
			bool dispose = false;
			IController oldController = controllers.Count > 0 ? TopController : null;
			// Only the first instance of the type is removed. Replacing an existing instance uses
			// replaceAnimated instead of animated.
			IController controllerToRemove = controllers.FirstOrDefault(vc => vc.GetType() == newType);
			if (controllerToRemove != null)
			{
				// A lower controller is disposed immediately; the current top is disposed only
				// after the switch away from it.
				if (controllerToRemove != oldController)
				{
					controllerToRemove.Dispose();
				}
				else
				{
					dispose = true;
				}
				controllers.Remove(controllerToRemove);
				animate = replaceAnimated;
			}
			controllers.Add(controller);
			QueueControllerFromTo(oldController, dispose, controller,
				animate ? AnimationDirection.RightToLeft : AnimationDirection.None, animate);
		}

		public override void SetRoot(IController newRootController, AnimationDirection direction = AnimationDirection.None)
		{
			SetNavigationController(newRootController);
			// Every controller below the old top is disposed and the container is emptied before
			// the new root is added; the old top is disposed after the switch. The header change
			// is never animated.
			IController currentTopController = controllers.Count > 0 ? RemoveTop() : null;
			foreach (IController controller in controllers)
			{
				controller.Dispose();
			}
			ViewContainer?.RemoveAllChild();
			controllers.Clear();
			controllers.Add(newRootController);
			QueueControllerFromTo(currentTopController, true, newRootController, direction, false);
		}

		public void TransitionHeaderComponents(HeaderComponents headerComponents, bool animated,
			AnimationDirection animationDirection = AnimationDirection.None)
		{
			Header.SetLeftElement(headerComponents.LeftNavigationItem, animated);
			// A non-null title takes precedence, and the center element is only set when there is
			// no title.
			if (headerComponents.Title != null)
			{
				Header.SetTitle(headerComponents.Title, animated);
			}
			else
			{
				Header.SetCenterElement(headerComponents.CenterNavigationItem, animated);
			}
			Header.SetRightElement(headerComponents.RightNavigationItem, animated);
			Header.SetVisibility(headerComponents.Visibility, animated, animationDirection);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (IController controller in controllers)
				{
					controller.Dispose();
				}
				transitionQueue.Clear();
				controllers.Clear();
				header = null;
				ViewContainer = null;
				AppUserInteraction = null;
				AnimationDelegate = null;
				currentInAnimation?.Dispose();
				currentOutAnimation?.Dispose();
			}
		}

		private void DeQueueTransition()
		{
			if (transitionQueue.Count > 0)
			{
				transitionQueue.Dequeue().Invoke();
			}
		}

		private void EndOldControllerTransition(IController oldController, bool dispose)
		{
			if (oldController != null)
			{
				IUIElement oldContainer = oldController.View;
				if (oldContainer != null)
				{
					// The old view leaves the container before the pause-transition step, and
					// disposal, if requested, comes last.
					ViewContainer?.RemoveChild(oldContainer);
				}
				oldController.PauseTransitionComplete();
				if (dispose)
				{
					oldController.Dispose();
				}
			}
		}

		private void QueueControllerFromTo(IController oldController, bool disposeFromController,
			IController newController, AnimationDirection animationDirection, bool animateHeader)
		{
			// inTransition is only true inside SwitchControllerFromTo, so this queues calls made
			// during a switch, for example from CreateView or Resume.
			if (inTransition)
			{
				transitionQueue.Enqueue(() =>
				{
					SwitchControllerFromTo(oldController, disposeFromController, newController, animationDirection,
						animateHeader);
				});
			}
			else
			{
				SwitchControllerFromTo(oldController, disposeFromController, newController, animationDirection,
					animateHeader);
			}
		}

		private IController RemoveTop()
		{
			IController topController = TopController;
			controllers.RemoveAt(controllers.Count - 1);
			return topController;
		}

		private void SetNavigationController(IController controller)
		{
			if (controller is ISplitController splitController && splitController.UseSplitView)
			{
				splitController.NavigationController = new SplitNavigationController(splitController,
					new DisplayTimeKeeper(ServiceLocator.GetService<Cyrodor.UI.Core.API.Utils.Time.ISystemTimeProvider>(),
						ServiceLocator.GetService<IAppBackgroundManager>()))
				{
					Header = Header,
					DefaultNavigationController = this
				};
			}
			else
			{
				controller.NavigationController = this;
			}
		}

		private void SwitchControllerFromTo(IController oldController, bool disposeFromController,
			IController newController, AnimationDirection animationDirection, bool animateHeader)
		{
			// A switch to the same controller does nothing except move on to the next queued
			// switch.
			if (oldController == newController)
			{
				DeQueueTransition();
				return;
			}
			inTransition = true;
			if (newController.View == null)
			{
				newController.CreateView();
			}
			newController.View.Visibility = Visibility.Visible;
			ViewContainer?.AddChild(newController.View);
			// The new controller resumes before the old one pauses.
			newController.Resume();
			oldController?.Pause();
			// Any running animations from an earlier switch are disposed before new ones start.
			currentOutAnimation?.Dispose();
			currentInAnimation?.Dispose();
			// The header is updated only if the incoming controller is still on top, since a
			// queued call may already have replaced it.
			if (newController == TopController)
			{
				TransitionHeaderComponents(newController.HeaderComponents, animateHeader, animationDirection);
			}
			if (animationDirection != AnimationDirection.None)
			{
				// User interaction stays off until the incoming animation finishes with its
				// controller still on top.
				AppUserInteraction.EnableUserInteraction = false;
				if (oldController != null)
				{
					currentOutAnimation = AnimationDelegate.Animate(oldController.View, animationDirection,
						false, wasCanceled =>
						{
							// The old controller is only torn down if it has not become the top
							// again while it was animating out.
							if (oldController != TopController)
							{
								EndOldControllerTransition(oldController, disposeFromController);
							}
						});
				}
				// The incoming view starts fully transparent, and the delegate's animation is
				// responsible for fading it in.
				newController.View.Opacity = 0;
				currentInAnimation = AnimationDelegate.Animate(newController.View, animationDirection,
					true, wasCanceled =>
					{
						if (newController == TopController)
						{
							AppUserInteraction.EnableUserInteraction = true;
							newController.ResumeTransitionComplete();
						}
					});
			}
			else
			{
				EndOldControllerTransition(oldController, disposeFromController);
				if (newController == TopController)
				{
					AppUserInteraction.EnableUserInteraction = true;
					newController.ResumeTransitionComplete();
				}
			}
			// The flag is cleared before the navigation event is raised, so handlers that navigate
			// switch immediately instead of being queued.
			inTransition = false;
			RaiseOnNavigate(new OnNavigationEventArgs
			{
				FromController = oldController,
				ToController = newController
			});
			DeQueueTransition();
		}
	}
}
