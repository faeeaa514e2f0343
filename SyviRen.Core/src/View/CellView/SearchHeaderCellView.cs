/*
 * Search results header cell: a two-line title, HeaderLabel over QueryTextLabel, on the left and a
 * view-more label with an arrow image on the right. CreateCellComponents builds each element with
 * colors from SearchHeaderCellColors and adds it to CellView, then ApplyConstraints lays them out
 * through an SCConstraintSet cloned from CellView and applied back to it. Only ViewMoreLabel gets
 * text here; the other labels are exposed through ISearchHeaderCellViewHolder and start empty.
 */
using Communication.Galaxie;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Cells;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.View.CellView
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
            // Only the SELLEZO brand shows Strings.More as written; every other brand shows
            // Strings.ViewAll upper-cased, which ToUpper does with the current culture.
            bool isGalaxieBrand = AppType.Brand == AppBrand.SELLEZO;
            ISearchHeaderCellColors colors = SearchHeaderCellColors.GetInstance();

            Cell = CellView;
            CellView.BackgroundColor = colors.Background;

            HeaderLabel = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Font = Fonts.BOLD.WithSize(14),
                TextColor = colors.HeaderText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.End
            };
            CellView.AddChild(HeaderLabel);

            QueryTextLabel = new TextElement
            {
                WidthMode = SizeMode.MatchParent,
                HeightMode = SizeMode.Wrap,
                Font = Fonts.BOLD.WithSize(18),
                TextColor = colors.QueryText,
                TextAlignment = TextAlignment.Left,
                Lines = 1,
                LineBreak = LineBreak.End
            };
            CellView.AddChild(QueryTextLabel);

            ViewMoreLabel = new TextElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                Font = Fonts.NORMAL.WithSize(14),
                TextColor = colors.ViewMoreText,
                TextAlignment = TextAlignment.Center,
                VerticalLayoutGravity = LayoutGravity.Center,
                MarginRight = 10,
                Text = isGalaxieBrand ? Strings.More : Strings.ViewAll.ToUpper()
            };
            CellView.AddChild(ViewMoreLabel);

            AccessoryButton = new ImageElement
            {
                WidthMode = SizeMode.Wrap,
                HeightMode = SizeMode.Wrap,
                Image = Image.FromResource(Constants.Images.ArrowViewAllDark),
                VerticalLayoutGravity = LayoutGravity.Center,
                ContentMode = ContentMode.Center
            };
            CellView.AddChild(AccessoryButton);

            textChain = new ChainElement
            {
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                Gravity = Gravity.Center,
                Orientation = Orientation.Vertical,
                ChainSpread = ChainSpread.Packed
            };
            CellView.AddChild(textChain);

            // Runs last because the constraints refer to all five children, which must already be
            // in CellView.
            ApplyConstraints();
        }

        private void ApplyConstraints()
        {
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(CellView);

            constraintSet.ConstrainWidth(textChain, -1);
            constraintSet.ConstrainWidth(HeaderLabel, -1);
            constraintSet.ConstrainWidth(QueryTextLabel, -1);

            // Horizontal row, left to right: textChain starts 20 from the start side with no
            // element as target, its end meets ViewMoreLabel's start, ViewMoreLabel ends 10 before
            // AccessoryButton, and AccessoryButton's end keeps CELL_ACCESSORY_PADDING, 26 on
            // tablet and 16 on phone. The label and arrow wrap their content, so textChain's width
            // is bounded by them.
            constraintSet.Connect(textChain, ConstraintSide.Start, null, ConstraintSide.Start, 20);
            constraintSet.Connect(textChain, ConstraintSide.End, ViewMoreLabel, ConstraintSide.Start, 0);
            constraintSet.Connect(ViewMoreLabel, ConstraintSide.End, AccessoryButton, ConstraintSide.Start, 10);
            constraintSet.Connect(AccessoryButton, ConstraintSide.End, null, ConstraintSide.End, Dimensions.CELL_ACCESSORY_PADDING);

            // Pinning both labels' start and end to textChain gives them its horizontal span, so
            // their single-line break at LineBreak.End happens within textChain's width.
            constraintSet.Connect(HeaderLabel, ConstraintSide.Start, textChain, ConstraintSide.Start, 0);
            constraintSet.Connect(QueryTextLabel, ConstraintSide.Start, textChain, ConstraintSide.Start, 0);
            constraintSet.Connect(HeaderLabel, ConstraintSide.End, textChain, ConstraintSide.End, 0);
            constraintSet.Connect(QueryTextLabel, ConstraintSide.End, textChain, ConstraintSide.End, 0);

            // Chains HeaderLabel above QueryTextLabel inside textChain, whose Vertical
            // orientation, Packed spread and Center gravity were set when it was built.
            constraintSet.CreateChain(textChain, new IUIElement[] { HeaderLabel, QueryTextLabel }, null);
            // The connections are only recorded on constraintSet until this call puts them onto
            // CellView.
            constraintSet.ApplyTo(CellView);
        }
    }
}
