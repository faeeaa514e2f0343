using Communication.Galaxie;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.Filter
{
    /// <summary>
    /// View containing one choice of a filtering option. It display a tick if the filter is selected and the filter's name.
    /// </summary>
    internal sealed class FilterChoiceView : ConstraintContainer
    {
        private readonly ImageElement checkBox;
        private readonly TextElement filterName;

        public FilterChoiceView()
        {
            ISongListColors songListColors = SongListColors.GetInstance();


            // Matches the filterChoiceHeight of 36 used to size the list in FilterSelectorView.
            Height = 36;
            WidthMode = SizeMode.FILL_PARENT;

            // We use the constraint layout in order to have the text truncated if too long.

            checkBox = new ImageElement
            {
                HeightMode = SizeMode.FILL_PARENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                PaddingTop = 7,
                PaddingBottom = 7
            };
            AddChild(checkBox);

            filterName = new TextElement
            {
                HeightMode = SizeMode.FILL_PARENT,
                Font = Fonts.SEMIBOLD.WithSize(18),
                TextAlignment = TextAlignment.MIDDLE_RIGHT,
                TextColor = songListColors.FilterNotCurrentlySelected,
                LineBreak = LineBreak.TAIL,
                Lines = 1
            };
            AddChild(filterName);

            // Use constraints instead of gravity in order to allow the name to expand and contract.
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(this);
            // A width of -1 leaves the width to the left and right connections, so a long name is
            // truncated at the tail before the tick.
            constraintSet.ConstrainWidth(filterName, -1);
            constraintSet.Connect(checkBox, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, 13);
            constraintSet.Connect(filterName, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 11);
            constraintSet.Connect(filterName, ConstraintSide.RIGHT, checkBox, ConstraintSide.LEFT, 5);
            constraintSet.ApplyTo(this);
        }

        public void UpdateView(FilterData filterInfo)
        {
            var isBrandSc = AppType.Brand == AppBrand.SC;
            ISongListColors songListColors = SongListColors.GetInstance();

            // A null image for an unselected choice keeps the row layout but shows no tick.
            checkBox.Image = filterInfo.IsSelected ? Image.FromResource(isBrandSc ? Images.CheckSellezo : Images.CheckSk) : null;
            filterName.Text = filterInfo.Name;
            filterName.TextColor = filterInfo.IsSelected ? songListColors.FilterCurrentlySelected : songListColors.FilterNotCurrentlySelected;
        }
    }
}
