/*
 * Builds a list cell that shows a heading line above an info line, both centered horizontally and
 * cut off at the end when too long. CreateCellComponents sets the background from the shared
 * add-song color set and creates the two text elements and a vertical chain. It adds all three to
 * CellView and then calls ApplyConstraints. ApplyConstraints copies CellView's constraints, links
 * the two texts into the chain and applies the result back to CellView.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller.CellController;
using SyviRen.UI.Core.API.Values;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.UI.Core.API.View.CellView
{
    public class AddAnotherSongCellView : CrossCellViewHolder, IAddAnotherSongCellView
    {
        /// <summary>
        /// Horizontal inset used by both text elements, so their text starts and ends at the same
        /// distance from the cell edges.
        /// </summary>
        private const int SIDE_PADDING = 16;
        private ChainElement textChain;

        public UICellElement CellElement => CellView;
        public ITextElement AddAnotherSongInfosTextElement { get; private set; }
        public ITextElement AddAnotherSongTextElement { get; private set; }

        protected override void CreateCellComponents()
        {
            // The Portal brand gets an 18-point black heading, and every other brand gets a
            // 16-point bold one. The info line uses the same font for every brand.
            bool isPortal = AppType.Brand == AppBrand.Portal;
            Values.ColorGetters.Cells.IAddSongCellColors colors = Values.ColorGetters.Cells.AddSongCellColors.GetInstance();

            CellView.BackgroundColor = colors.Background;

            // Add Another Song
            AddAnotherSongTextElement = new TextElement
            {
                HeightMode = SizeMode.WRAP_PARENT,
                WidthMode = SizeMode.MATCH_PARENT,

                Font = isPortal ? Fonts.BLACK.WithSize(18) : Fonts.BOLD.WithSize(16),
                TextColor = colors.AddSongText,

                PaddingLeft = SIDE_PADDING,
                PaddingRight = SIDE_PADDING,

                HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,

                LineBreak = LineBreak.TRUNCATE_END,
            };
            CellView.AddChild(AddAnotherSongTextElement);

            // Add Another Infos
            AddAnotherSongInfosTextElement = new TextElement
            {
                HeightMode = SizeMode.WRAP_PARENT,
                WidthMode = SizeMode.MATCH_PARENT,

                Font = Fonts.SEMIBOLD.WithSize(12),
                TextColor = colors.SongInfoText,

                PaddingLeft = SIDE_PADDING,
                PaddingRight = SIDE_PADDING,

                HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,

                LineBreak = LineBreak.TRUNCATE_END,
            };
            CellView.AddChild(AddAnotherSongInfosTextElement);

            //texts chain
            textChain = new ChainElement
            {
                HeightMode = SizeMode.MATCH_PARENT,

                Gravity = Gravity.Center,
                Orientation = Orientation.Vertical,
                ChainSpread = ChainSpread.SpreadInside,
            };

            CellView.AddChild(textChain);

            // This has to run after every element is a child of CellView, because the constraint
            // set is cloned from CellView and the chain refers to those elements.
            ApplyConstraints();
        }

        private void ApplyConstraints()
        {
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(CellView);

            // The array order sets the vertical order, with the heading first and the info line
            // below it.
            constraintSet.CreateChain(textChain, new IUIElement[] { AddAnotherSongTextElement, AddAnotherSongInfosTextElement }, null);

            constraintSet.ApplyTo(CellView);
        }
    }
}
