/*
 * Controller for a loading row. It owns a loading cell view holder and adds no bindings or
 * creation steps of its own.
 */
using Cyrodor.UI.Core.API.List.Cell;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.List.Controller
{
public class LoadingCellController: CyrodorCellController
{
private const int LARGE_CELL_HEIGHT = 70;
private const int SMALL_CELL_HEIGHT = 46;
/// <summary>
/// Chosen once at type initialisation: 70 on tablets, 46 on other devices.
/// </summary>
public static int Height = DeviceUtils.IsTablet ? LARGE_CELL_HEIGHT : SMALL_CELL_HEIGHT;

/// <summary>
/// Each controller creates its own view holder, and CellView exposes that holder's view.
/// </summary>
private readonly ILoadingCellViewHolder loadingCellViewHolder = new LoadingCellView();

public override ICellNativeView CellView => loadingCellViewHolder.View;
protected override ICellViewHolder CellViewHolder => loadingCellViewHolder;

protected override void DoBinding(Binding bindingView)
{
}

protected override void OnCellCreated()
{
}
}
}
