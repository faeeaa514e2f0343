/*
 * Shows any element as a modal over a shared full-screen layer. The static constructor resolves
 * the layer service once and registers one container under LAYER_KEY, and every dialog uses that
 * container. Show adds the dialog, makes clicks on the container close it, and reveals the layer.
 * Close removes the dialog, hides the layer and runs the callback that was passed to Show.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.Style;

namespace Cyrodor.UI.Core.API.Dialog
{
public class CustomDialog : ConstraintContainer, IDialog
{
public const string LAYER_KEY = "CustomDialogLayerKey";

private static ILayerService LayerService { get; }

/// <summary>
/// When false, clicks on the shared container are ignored, so the dialog can only leave through
/// Close.
/// </summary>
public bool IsDismissible { get; set; } = true;

public CustomDialog() : base(typeof(IUIElementStyleImplementor), ConstraintContainer.Style)
{
}

public CustomDialog(IUIElementStyleProxy style) : base(typeof(IUIElementStyleImplementor), style)
{
}

public static ConstraintContainer MainContainer { get; }

public Action OnCancel { get; set; }

private Action dismissAction;

static CustomDialog()
{
if (LayerService == null)
{
LayerService = ServiceLocator.GetService<ILayerService>();

MainContainer = new ConstraintContainer
{
HeightMode = SizeMode.MatchParent,
WidthMode = SizeMode.MatchParent
};
// The container fills its parent, so a click anywhere on the layer outside the dialog can reach
// the click action set in Show.
LayerService.AddToLayer(LAYER_KEY, MainContainer);
}
}

public void Close()
{
MainContainer.RemoveChild(this);
LayerService.HideLayer(LAYER_KEY);
// Runs the callback from the most recent Show, so a dialog shown twice reports only to its latest
// caller.
dismissAction?.Invoke();
}

public void Show(Action onDismissed)
{
dismissAction = onDismissed;

MainContainer.AddChild(this);
// Each Show replaces the container's click action, so the action always belongs to the dialog
// shown last.
MainContainer.SetClickAction(() =>
{
if(IsDismissible)
{
// Close runs first, so the dismiss callback fires before OnCancel.
Close();
OnCancel?.Invoke();
}
}, true);
LayerService.ShowLayer(LAYER_KEY);
}

protected CustomDialog(Type styleImpType, IUIElementStyleProxy style, Dictionary<string, object> createInfo = null) : base(styleImpType, style, createInfo)
{
}

protected CustomDialog(Type styletypeImp, IUIElementStyleProxy style) : base(styletypeImp, style)
{
}
}
}
