/*
 * Cell view holder for a loading row, showing a loader with a transparent background, centred in
 * the cell.
 */
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.List.Cell
{
public class LoadingCellView : CrossCellViewHolder, ILoadingCellViewHolder
{
public ILoaderElement Loader { get; private set; }
/// <summary>
/// Runs when the cell's content is built, and adds the loader to CellView.
/// </summary>
protected override void CreateCellComponents()
{
Loader = new LoaderElement
{
WidthMode = SizeMode.Wrap,
HeightMode = SizeMode.Wrap,
BackgroundColor = Graphic.Color.TRANSPARENT,
HorizontalLayoutGravity = LayoutGravity.Center,
VerticalLayoutGravity = LayoutGravity.Center
};

CellView.AddChild(Loader);
}

}
}
