/*
 * Builds a list cell with two centered text lines: a larger bold line above a smaller semibold
 * one. Both span the cell width, keep side padding and break at the end when too long.
 * CreateCellComponents creates the two texts and an empty vertical chain container, adds all three
 * to CellView, then calls ApplyConstraints to place the texts inside that chain. The text elements
 * are exposed so other code can fill them in; this class sets no text itself.
 */
using Android.Runtime;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Menu;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Style.Interface;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Features;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Cells;

namespace SyviRen.Core.View.CellView
{
    [Preserve(AllMembers=true)]
    public class AddAnotherSongCellView : CrossCellViewHolder, IAddAnotherSongCellView
    {
        #region Private constant fields

        /// <summary>
        /// Used as both left and right padding of each text element, so text stays 16 units clear
        /// of each cell edge.
        /// </summary>
        private const int SIDE_PADDING = 16;

        #endregion

        #region Private instance fields

        private ChainElement textChain;

        #endregion
		#region Public instance properties

		public UICellElement CellElement => CellView;

		public ITextElement AddAnotherSongInfosTextElement { get; private set; }

        public ITextElement AddAnotherSongTextElement { get; private set; }

        #endregion

		#region Protected instance methods

        protected override void CreateCellComponents()
        {
            // The brand check picks the upper line's font: size 18 from Fonts.BLACK for SELLEZO,
            // size 16 bold otherwise.
            bool isWoi = AppType.Brand == AppBrand.SELLEZO;
            IAddSongCellColors colors = AddSongCellColors.GetInstance();

            CellView.BackgroundColor = colors.Background;

            AddAnotherSongTextElement = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Font = isWoi ? Fonts.BLACK.WithSize(18) : Fonts.BOLD.WithSize(16),
                TextColor = colors.AddSongText,
                PaddingLeft = SIDE_PADDING,
                PaddingRight = SIDE_PADDING,
                HorizontalLayoutGravity = LayoutGravity.Center,
                LineBreak = LineBreak.End,
            };
            CellView.AddChild(AddAnotherSongTextElement);

            AddAnotherSongInfosTextElement = new TextElement
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.MatchParent,
                Font = Fonts.SEMIBOLD.WithSize(12),
                TextColor = colors.SongInfoText,
                PaddingLeft = SIDE_PADDING,
                PaddingRight = SIDE_PADDING,
                HorizontalLayoutGravity = LayoutGravity.Center,
                LineBreak = LineBreak.End,
            };
            CellView.AddChild(AddAnotherSongInfosTextElement);

            // The chain fills the cell height and spreads its children inside it vertically. It
            // gets no children through AddChild; ApplyConstraints puts the two texts into it.
            textChain = new ChainElement
            {
                HeightMode = SizeMode.MatchParent,
                Gravity = Gravity.Center,
                Orientation = Orientation.Vertical,
                ChainSpread = ChainSpread.SpreadInside,
            };
            CellView.AddChild(textChain);

            ApplyConstraints();
        }

        #endregion
		#region Private instance methods

        private void ApplyConstraints()
        {
			// Clone copies the cell's current layout, so it has to run after all three AddChild
			// calls. The array order puts the main line first in the chain and the info line after
			// it, and ApplyTo writes the finished set back to the cell.
			var constraintSet = new SCConstraintSet ();

			constraintSet.Clone (CellView);
			constraintSet.CreateChain (textChain, new IUIElement[] { AddAnotherSongTextElement, AddAnotherSongInfosTextElement }, null);

			constraintSet.ApplyTo (CellView);
        }

		#endregion
	}
}
