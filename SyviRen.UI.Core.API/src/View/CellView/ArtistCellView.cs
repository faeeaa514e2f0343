/*
 * Builds a list cell for an artist, with the artist name and a song count on one vertically
 * centered row. CreateCellComponents creates both text elements and adds them to CellView, then
 * ApplyConstraints places them horizontally. The name takes the space to the left of the count,
 * and the count keeps the width of its content at the right edge.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.CellView
{
    public class ArtistCellView : CrossCellViewHolder, IArtistCellViewHolder
    {
        public ITextElement ArtistName { get; private set; }
        public IUIElement Cell { get; private set; }
        public IImageElement MenuElement { get; private set; }
        public ITextElement SongCount { get; private set; }

        protected override void CreateCellComponents()
        {
            // Only the Portal brand switches the name font to bold. The size is 18 either way, and
            // the count always uses semibold 18.
            bool isNewDesign = AppType.Brand == AppBrand.Portal;
            Values.ColorGetters.Cells.IArtistCellColors colors = Values.ColorGetters.Cells.ArtistCellColors.GetInstance();

            Cell = CellView;

            // The name's width comes from the constraints, which attach both its edges.
            ArtistName = new TextElement
            {                
                HeightMode = SizeMode.WRAP_PARENT,
                WidthMode = SizeMode.FIXED,
                                
                Font = isNewDesign ? Fonts.BOLD.WithSize(18) : Fonts.SEMIBOLD.WithSize(18),
                TextColor = colors.ArtistNameText,
                TextAlignment = Cyrodor.UI.Core.API.Style.Interface.TextAlignment.ALIGN_CENTER,

                VerticalLayoutGravity = LayoutGravity.CenterVertical,
                LineBreak = Cyrodor.UI.Core.API.Style.Interface.LineBreak.TRUNCATE_END,            
            };
            CellView.AddChild(ArtistName);

            SongCount = new TextElement
            {
                HeightMode = SizeMode.WRAP_PARENT,
                WidthMode = SizeMode.WRAP_CONTENT,

                Font = Fonts.SEMIBOLD.WithSize(18),
                TextColor = colors.SongCountText,

                VerticalLayoutGravity = LayoutGravity.CenterVertical,
            };
            CellView.AddChild(SongCount);

            ApplyConstraints();
        }

        private void ApplyConstraints()
        {
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(CellView);

            constraintSet.ConstrainWidth(ArtistName, -1);
            constraintSet.Connect(ArtistName, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 20);
            // Attaching the name's right edge to the count's left edge makes the name end where
            // the count begins, so a long name is truncated instead of overlapping the count.
            constraintSet.Connect(ArtistName, ConstraintSide.RIGHT, SongCount, ConstraintSide.LEFT, 0);

            // The count is anchored only on its right side, with the shared accessory padding. It
            // therefore widens leftward as its text grows and moves the name's right edge with it.
            constraintSet.Connect(SongCount, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT, Dimensions.CELL_ACCESSORY_PADDING);

            constraintSet.ApplyTo(CellView);
        }
    }
}
