/*
 * A controller that lists the types of its sub-controllers, carries a SplitControllerBehavior,
 * reports whether the split view is used, and is told when the detail view changes.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Controller
{
    public interface ISplitController : IController
    {
        List<Type> SubControllers { get; }
        SplitControllerBehavior SplitControllerBehavior { get; set; }
        bool UseSplitView { get; }

        void OnDetailViewChanged(IController detailView);
    }
}
