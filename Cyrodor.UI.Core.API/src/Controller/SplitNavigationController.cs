/*
 * Navigation controller handed to a split-view controller. It attaches a split behaviour to that
 * controller and keeps it as the fixed top. Pushes of the controller's listed sub-controller types
 * are shown as the detail page in place. Every other navigation call is forwarded to the main
 * navigation controller set in DefaultNavigationController.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using UIElement_Container_IUIElementContainer = Cyrodor.UI.Core.API.UIElement.Container.IUIElementContainer;

namespace Cyrodor.UI.Core.API.Controller
{
	public class SplitNavigationController : BaseNavigationController
	{
		private readonly SplitControllerBehavior splitControllerBehavior;

		public SplitNavigationController(ISplitController controller, IDisplayTimeKeeper displayTimeKeeper)
			: base(displayTimeKeeper)
		{
			// The behaviour gets the UI thread queue service and knows the split controller as its
			// main controller; it is both stored on the controller and added as one of its
			// behaviours, so it follows the controller's lifecycle.
			splitControllerBehavior =
				new SplitControllerBehavior(ServiceLocator.GetService<IUIThreadQueue>())
				{
					MainController = controller
				};
			controller.SplitControllerBehavior = splitControllerBehavior;
			controller.AddBehaviour(splitControllerBehavior);
			// The top never changes; the split controller remains top for as long as this instance
			// exists.
			TopController = controller;
		}

		public override IList<IController> Controllers { get; }

		public override IController TopController { get; }

		public ICyrodorNavigationController DefaultNavigationController { get; set; }

		public override HeaderElement Header { get; set; }

		public override UIElement_Container_IUIElementContainer ViewContainer { get; set; }

		public override void Insert<T>(T controller, int insertIndexFromTopOfStack)
		{
			DefaultNavigationController.Insert<T>(controller, insertIndexFromTopOfStack);
		}

		public override bool IsAlreadyInStack(Type viewType)
		{
			return DefaultNavigationController.IsAlreadyInStack(viewType);
		}

		public override bool NavigateBack()
		{
			return DefaultNavigationController.NavigateBack();
		}

		public override void Pop(bool animated)
		{
			// Unlike the other forwarders, this one does nothing when DefaultNavigationController
			// is null.
			DefaultNavigationController?.Pop(animated);
		}

		public override bool PopTo(Type controllerType, bool animated, bool removeDestinationFromStack)
		{
			return DefaultNavigationController.PopTo(controllerType, animated, removeDestinationFromStack);
		}

		public override void PopToRoot(bool animated)
		{
			DefaultNavigationController.PopToRoot(animated);
		}

		public override void Push(IController controller, bool animated)
		{
			// The split controller's SubControllers are checked by type; types not listed go onto
			// the main stack as a normal push.
			if (!((ISplitController)TopController).SubControllers.Contains(controller.GetType()))
			{
				DefaultNavigationController.Push(controller, animated);
			}
			else
			{
				// Replacing an existing detail page first reports a navigation from that detail
				// back to the main controller, then a second event from the main controller to the
				// new detail.
				if (splitControllerBehavior.DetailController != null)
				{
					RaiseOnNavigate(new OnNavigationEventArgs
					{
						FromController = splitControllerBehavior.DetailController,
						ToController = splitControllerBehavior.MainController
					});
				}
				splitControllerBehavior.SetDetailPage(controller, animated);
				RaiseOnNavigate(new OnNavigationEventArgs
				{
					FromController = splitControllerBehavior.MainController,
					ToController = controller
				});
			}
		}

		public override void PushLimitInstances(IController controller, int numberOfAllowedInstancesInStack,
			bool animated)
		{
			DefaultNavigationController.PushLimitInstances(controller, numberOfAllowedInstancesInStack, animated);
		}

		public override void PushUnique(IController controller, bool animated, bool replaceAnimated)
		{
			DefaultNavigationController.PushUnique(controller, animated, replaceAnimated);
		}

		public override void SetRoot(IController controller, AnimationDirection direction)
		{
			DefaultNavigationController.SetRoot(controller, direction);
		}

		protected override void Dispose(bool disposing)
		{
			// Only references are dropped; the main navigation controller is not disposed here.
			if (disposing)
			{
				Header = null;
				DefaultNavigationController = null;
			}
		}
	}
}
