/*
 * Base controller for list cells. It links a cell view holder to a cell model through a property
 * binding. Create builds the view, runs the subclass hook and sets up the bindings. SetCellModel
 * then sets the binding source, the accessibility label and the click action from the model.
 */
using System;
using System.ComponentModel;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.List.Controller
{
public abstract class CyrodorCellController : ICellController
{
protected ICellModel CellModel { get; private set; }

protected Binding Binding { get; set; } = new Binding();

public abstract ICellNativeView CellView { get; }

protected abstract ICellViewHolder CellViewHolder { get; }

public Action<ICellNativeView> OnCellClickAction { private get; set; }

public virtual void OnCellBeingReused()
{
}

protected CyrodorCellController()
{
}

/// <summary>
/// Steps run in order: build the content, attach this controller as view model, run OnCellCreated,
/// bind IsEnabled, then run the subclass bindings.
/// </summary>
public void Create(int height, string cellType, ICellNativeView cellview = null)
{
this.CellViewHolder.CreateContent(height, cellType, cellview);

this.CellViewHolder.ViewModel = this;
this.OnCellCreated();
this.InitDefaultBinding(Binding);
this.DoBinding(this.Binding);
}

protected virtual void Dispose(bool disposing)
{
if (disposing)
{
this.Binding.Dispose();
this.CellView.Dispose();
this.CellViewHolder.Dispose();
this.CellModel = null;
this.OnCellClickAction = null;
}
}

public void Dispose()
{
this.Dispose(true);
System.GC.SuppressFinalize(this);
}

public void OnCellClick()
{
this.OnCellClickAction?.Invoke(this.CellView);
}

public void SetCellModel(ICellModel cellModel)
{
this.CellModel = cellModel;
this.SetAccessibilityLabel(cellModel);
this.SetBindingSource(cellModel);
// The model's primary action receives the cell view when the cell is clicked.
this.OnCellClickAction = cellModel.PrimaryAction;
}

protected virtual void SetAccessibilityLabel(ICellModel cellModel)
{
this.CellViewHolder.SetAccessibilityLabel(cellModel.Id);
}

protected virtual void SetBindingSource(INotifyPropertyChanged source)
{
this.Binding.BindingSource = source;
}

protected void InitDefaultBinding(Binding binding)
{
// Keeps the view's enabled state in step with the model's IsEnabled notifications.
Binding.Bind("IsEnabled", () => OnCellEnabledChange());
}

protected void OnCellEnabledChange()
{
// Reads CellModel, so it is valid only after SetCellModel has supplied a model.
CellView?.SetEnabled(CellModel.IsEnabled);
}

protected abstract void DoBinding(Binding bindingView);
protected abstract void OnCellCreated();
}

}
