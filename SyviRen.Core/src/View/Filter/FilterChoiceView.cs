/*
 * Draws one 36-unit row of a filter choice list, with the option name on the left and a check
 * image on the right. The option name is cut to one line with an ellipsis at the end. UpdateView
 * binds a FilterData to the row, showing the check and the selected color only when the option is
 * selected.
 */
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Filter;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View.Filter
{
    internal sealed class FilterChoiceView : ConstraintContainer
    {
        private readonly ImageElement checkBox;
        private readonly TextElement  filterName;

        public FilterChoiceView()
        {
            // Matches the CELL_HEIGHT that FilterDelegate uses in its item layout params for this
            // row type.
            const int  CELL_HEIGHT  = 36;
            ISongListColors fontColor = SongListColors.GetInstance();
            
            Height = CELL_HEIGHT;
            WidthMode = SizeMode.Fix;
            checkBox = new ImageElement
            {
                HeightMode = SizeMode.Fix,
                WidthMode  = SizeMode.Wrap,
                PaddingTop = 7,
                PaddingBottom = 7
            };
            AddChild(checkBox);

            filterName = new TextElement
            {
                HeightMode = SizeMode.Fix,
                Font       = Fonts.SEMIBOLD.WithSize(18),
                TextAlignment = TextAlignment.Left,
                TextColor = fontColor.FilterNotCurrentlySelected,
                LineBreak = LineBreak.End,
                Lines      = 1
            };
            AddChild(filterName);

            SCConstraintSet constraints = new SCConstraintSet();
            constraints.Clone(this);
            constraints.ConstrainWidth(filterName, -1);
            // The check sits 13 in from the right edge. The name runs from 11 in from the left to
            // 5 before the check, so the check's width decides how much room the name gets.
            constraints.Connect(checkBox, ConstraintSide.End, null, ConstraintSide.End, 13);
            constraints.Connect(filterName, ConstraintSide.Start, null, ConstraintSide.Start, 11);
            constraints.Connect(filterName, ConstraintSide.End, checkBox, ConstraintSide.Start, 5);
            constraints.ApplyTo(this);
        }

        public void UpdateView(FilterData filterInfo)
        {
            bool isKaraoke = AppType.Brand == AppBrand.SELLEZO;
            ISongListColors fontColor = SongListColors.GetInstance();
            
            // Both the image and the color are set in either case. Binding the same view to
            // another option therefore leaves nothing over from the previous one, and an
            // unselected option gets no image at all.
            checkBox.Image    = filterInfo.IsSelected ? Image.FromResource(isKaraoke ? Images.CheckSellezo : Images.CheckSk) : null;
            filterName.Text = filterInfo.Name;
            filterName.TextColor = filterInfo.IsSelected ? fontColor.FilterCurrentlySelected : fontColor.FilterNotCurrentlySelected;
        }
    }
}
