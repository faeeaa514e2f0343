/*
 * Builds a list cell used as a search section header. On the left, a packed vertical chain holds a
 * header label and a query label; on the right sit a view-more label and then an arrow image.
 * CreateCellComponents takes every color from the SearchHeaderCellColors instance, adds each
 * element to CellView, and only then calls ApplyConstraints. That method starts from a clone of
 * CellView, so it needs all children already added. It then links them left to right, chains the
 * two labels inside textChain, and applies the result back to CellView.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters.Cells;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.CellView
{
    public class SearchHeaderCellView : CrossCellViewHolder, ISearchHeaderCellViewHolder
    {
        private ChainElement textChain;

        public IImageElement AccessoryButton { get; private set; }

        public IUIElement Cell { get; private set; }

        public ITextElement HeaderLabel { get; private set; }

        public ITextElement QueryTextLabel { get; private set; }

        public ITextElement ViewMoreLabel { get; private set; }

        protected override void CreateCellComponents()
        {
            // The brand only changes ViewMoreLabel's text: Strings.More for Galaxie, otherwise
            // Strings.ViewAll in upper case.
            bool isGalaxieBrand = AppType.Brand == AppBrand.Galaxie;
            ISearchHeaderCellColors colors = SearchHeaderCellColors.GetInstance();

            // Cell exposes the same element as CellView.
            Cell = CellView;
            CellView.BackgroundColor = colors.Background;

            // One line with tail truncation, so a long header is cut at the chain's right edge
            // instead of wrapping.
            HeaderLabel = new TextElement
            {
                WidthMode = SizeMode.MatchConstraint,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.BOLD.WithSize(14),
                TextColor = colors.HeaderText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.TailTruncation
            };
            CellView.AddChild(HeaderLabel);

            QueryTextLabel = new TextElement
            {
                WidthMode = SizeMode.MatchConstraint,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.BOLD.WithSize(18),
                TextColor = colors.QueryText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.TailTruncation
            };
            CellView.AddChild(QueryTextLabel);

            // Sized to its text, so the text chain to its left takes whatever width remains.
            ViewMoreLabel = new TextElement
            {
                WidthMode = SizeMode.WrapContent,
                HeightMode = SizeMode.WrapContent,
                Font = Fonts.NORMAL.WithSize(14),
                TextColor = colors.ViewMoreText,
                TextAlignment = TextAlignment.Right,
                VerticalLayoutGravity = LayoutGravity.Center,
                MarginRight = 10,
                Text = isGalaxieBrand ? Strings.More : Strings.ViewAll.ToUpper()
            };
            CellView.AddChild(ViewMoreLabel);

            AccessoryButton = new ImageElement
            {
                WidthMode = SizeMode.WrapContent,
                HeightMode = SizeMode.WrapContent,
                Image = Image.FromResource(Images.ArrowViewAllDark),
                VerticalLayoutGravity = LayoutGravity.Center,
                ContentMode = ContentMode.AspectFit
            };
            CellView.AddChild(AccessoryButton);

            textChain = new ChainElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchConstraint,
                Gravity = Gravity.Start,
                Orientation = Orientation.Vertical,
                ChainSpread = ChainSpread.Packed
            };
            CellView.AddChild(textChain);

            ApplyConstraints();
        }

        private void ApplyConstraints()
        {
            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(CellView);

            // Applied to the three elements whose WidthMode is MatchConstraint.
            constraintSet.ConstrainWidth(textChain, -1);
            constraintSet.ConstrainWidth(HeaderLabel, -1);
            constraintSet.ConstrainWidth(QueryTextLabel, -1);

            // Horizontal order: outer left edge with a 20 inset, then textChain, then
            // ViewMoreLabel, then AccessoryButton 10 to its right. CELL_ACCESSORY_PADDING (26 on
            // tablets, 16 on phones) separates AccessoryButton from the outer right edge.
            constraintSet.Connect(textChain, ConstraintSide.Left, null, ConstraintSide.Left, 20);
            constraintSet.Connect(textChain, ConstraintSide.Right, ViewMoreLabel, ConstraintSide.Left, 0);
            constraintSet.Connect(ViewMoreLabel, ConstraintSide.Right, AccessoryButton, ConstraintSide.Left, 10);
            constraintSet.Connect(AccessoryButton, ConstraintSide.Right, null, ConstraintSide.Right, Dimensions.CELL_ACCESSORY_PADDING);

            // Both labels are pinned to textChain's edges, so they share its width.
            constraintSet.Connect(HeaderLabel, ConstraintSide.Left, textChain, ConstraintSide.Left, 0);
            constraintSet.Connect(QueryTextLabel, ConstraintSide.Left, textChain, ConstraintSide.Left, 0);
            constraintSet.Connect(HeaderLabel, ConstraintSide.Right, textChain, ConstraintSide.Right, 0);
            constraintSet.Connect(QueryTextLabel, ConstraintSide.Right, textChain, ConstraintSide.Right, 0);

            // The array order sets the labels' order within the chain.
            constraintSet.CreateChain(textChain, new IUIElement[] { HeaderLabel, QueryTextLabel }, null);

            // None of the connections above affect the layout until this call.
            constraintSet.ApplyTo(CellView);
        }
    }
}
