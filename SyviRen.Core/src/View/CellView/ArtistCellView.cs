/*
 * Lays out an artist list cell as one row: an artist name on the left and a song count on the
 * right, both vertically centered. CreateCellComponents adds the two text elements to CellView,
 * then ApplyConstraints ties them together horizontally so the name gets whatever width the count
 * leaves. Text and colors come from outside; Cell only exposes CellView.
 */
using Android.Runtime;
using Communication.Galaxie;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;
using SyviRen.Core.Values;
using SyviRen.Core.Settings;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Values.ColorGetters.Cells;
using SyviRen.Core.Resources;

namespace SyviRen.Core.View.CellView
{
	[Preserve (AllMembers = true)]
	public class ArtistCellView : CrossCellViewHolder , IArtistCellViewHolder
    {
        public ITextElement ArtistName { get; private set; }

        public IUIElement Cell { get; private set; }

        public IImageElement MenuElement { get; private set; }

        public ITextElement SongCount { get; private set; }

        protected override void CreateCellComponents()
        {
            bool isWoi = AppType.Brand == AppBrand.SELLEZO;
            IArtistCellColors colors = ArtistCellColors.GetInstance();

            Cell = CellView;

            // Font weight depends on brand: bold for SELLEZO, semibold otherwise, both at size 18.
            // The name's width comes from the constraints, not from its content, and LineBreak.End
            // handles names too long for that space.
            ArtistName = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Fix,
                Font = (isWoi ? Fonts.BOLD : Fonts.SEMIBOLD).WithSize(18),
                TextColor = colors.ArtistNameText,
                TextAlignment = TextAlignment.Left,
                VerticalLayoutGravity = LayoutGravity.Center,
                LineBreak = LineBreak.End,
            };
            CellView.AddChild(ArtistName);

            // Wraps its content, so the count keeps its natural width and the name is the element
            // that shrinks.
            SongCount = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Wrap,
                Font = Fonts.SEMIBOLD.WithSize(18),
                TextColor = colors.SongCountText,
                VerticalLayoutGravity = LayoutGravity.Center,
            };
            CellView.AddChild(SongCount);

            ApplyConstraints();
        }

        private void ApplyConstraints()
        {
			var constraintSet = new SCConstraintSet ();

			constraintSet.Clone (CellView);

			constraintSet.ConstrainWidth (ArtistName, -1);

			// The name runs from 20 units in from the left edge to the count's left side with no
			// gap. The count is held CELL_ACCESSORY_PADDING from the right edge, so changing
			// either value changes how much width the name gets.
			constraintSet.Connect (ArtistName, ConstraintSide.Left, null, ConstraintSide.Left, 20);
			constraintSet.Connect (ArtistName, ConstraintSide.Right, SongCount, ConstraintSide.Left, 0);

			constraintSet.Connect (SongCount, ConstraintSide.Right, null, ConstraintSide.Right, Dimensions.CELL_ACCESSORY_PADDING);

			constraintSet.ApplyTo (CellView);
        }
    }
}
