/*
 * Places a context menu and a triangular indicator arrow next to an anchor element and draws the
 * arrow. UpdatePositionsValue runs four steps in a fixed order. First it clamps the anchor
 * rectangle to the screen, then it picks an orientation from the anchor's screen quadrant and the
 * overflow on each side. Next it sizes and clamps the arrow rectangle, and last it sets the menu
 * position from the arrow rectangle and Offset. The steps share the private arrow edges and
 * sourceAnchorRect: each step reads what the earlier ones wrote, and DrawIndicator reads the arrow
 * edges. So DrawIndicator reflects only the last update, and Anchor, BaseContainer and ContextMenu
 * must be set before updating.
 */
namespace SyviRen.Core.Component.BoxMenu
{
    using System;
    using Cyrodor.UI.Core.API.Utils;
    using Cyrodor.UI.Core.API.Extension;
    using Cyrodor.UI.Core.API.Graphic;
    using Cyrodor.UI.Core.API.Menu;
    using Cyrodor.UI.Core.API.Property.Interface;
    using Cyrodor.UI.Core.API.Component.ContextualMenu;
    using Cyrodor.UI.Core.API.Service;
    using Cyrodor.UI.Core.API.Structure;
    using Cyrodor.UI.Core.API.UIElement;
    using Cyrodor.UI.Core.API.UIElement.Container;
    using SyviRen.Core.Values.ColorGetters.Component;

    public class ContextMenuComputer : IContextMenuComputer
    {
        private const int ARROW_PADDING = 15;
        private readonly ILayerService layerService;
        private readonly IRotationService rotationService;
        /// <summary>
        /// Edges of the arrow rectangle, relative to BaseContainer. ComputeIndicatorArrowRect
        /// writes them; the menu placement methods and DrawIndicator read them.
        /// </summary>
        private float arrowBottom;
        private float arrowLeft;
        private float arrowRight;
        private float arrowTop;
        /// <summary>
        /// Anchor rectangle clamped to the 0..Width by 0..Height area, used for choosing the
        /// orientation and for placing the arrow.
        /// </summary>
        private Rectangle sourceAnchorRect;

        /// <summary>
        /// ArrowBase is the arrow's extent along the anchor edge and ArrowHeight how far it sticks
        /// out, so for Left and Right the two swap into height and width.
        /// </summary>
        public int ArrowBase { get; set; } = 30;

        public int ArrowHeight { get; set; } = 15;

        /// <summary>
        /// Minimum gap kept between the arrow rectangle and every screen edge; it is not applied to
        /// the menu itself.
        /// </summary>
        public int ScreenSidePadding { get; set; } = 15;

        public ContextMenuComputer
        (
            IRotationService rotationService,
            ILayerService layerService
        )
        {
            this.rotationService = rotationService ?? throw new ArgumentNullException(nameof(rotationService));
            this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
        }

        public IAnchor Anchor { get; set; }

        public IUIElementContainer BaseContainer { get; set; }

        public IUIElementContainer ContextMenu { get; set; }

        public Point ContextMenuPosition { get; private set; }

        public IShapeElement Indicator { get; set; }

        public IndicatorOrientation IndicatorOrientation { get; private set; }

        public Point IndicatorPosition { get; private set; }

        /// <summary>
        /// Overlap between the menu and the arrow base along the arrow's axis. For Up, for example,
        /// the menu top is arrowBottom minus Offset, so a positive Offset pulls the menu over the
        /// base. It also reduces the space each side needs when the orientation is chosen.
        /// </summary>
        public float Offset { get; set; }

        /// <summary>
        /// True when the anchor rectangle overlaps the usable area at least partly. An edge that
        /// only touches the border, such as Right == 0, counts as not visible, and the bottom 40
        /// pixels excluded from Height count as off screen.
        /// </summary>
        public bool AnchorIsVisible()
        {
            if (Anchor is null)
            {
                return false;
            }

            Rectangle anchorRectangle = GetAnchorRectangle();
            return anchorRectangle.Right > 0
                   && anchorRectangle.Bottom > 0
                   && anchorRectangle.Left < Width
                   && anchorRectangle.Top < Height;
        }

        public void DrawIndicator()
        {
            if (Indicator is null)
            {
                return;
            }

            // Colors are fetched on every draw, so a change in the shared colors shows up on the
            // next call.
            IBoxMenuColors boxMenuColors = BoxMenuColors.GetInstance();

            // Only the size of this rectangle matters to CreateTrianglePath, because the paths are
            // built in the indicator's own coordinates from 0,0.
            var rect = new Rectangle(this.arrowLeft, this.arrowTop, this.arrowRight - this.arrowLeft,
                this.arrowBottom - this.arrowTop);

            // Removing the old layers first keeps repeated draws from stacking triangles.
            Indicator.ClearShapeLayers();

            Path backgroundPath = this.CreateTrianglePath(rect, this.IndicatorOrientation);
            backgroundPath.ClosePath();

            // This path stays open, so the stroke covers only the two slanted sides and leaves out
            // the base edge that faces the menu.
            Path borderPath = this.CreateTrianglePath(rect, this.IndicatorOrientation);

            var backgroundPaint = new Paint
            {
                Color = boxMenuColors.Background,
                Style = PaintStyle.Fill,
                StrokeWidth = 2
            };

            var borderPaint = new Paint
            {
                Color = boxMenuColors.Border,
                Style = PaintStyle.Stroke,
                StrokeWidth = 2
            };

            Indicator.AddShapeLayer(new ShapeLayer(backgroundPaint, backgroundPath));
            Indicator.AddShapeLayer(new ShapeLayer(borderPaint, borderPath));
        }

        /// <summary>
        /// The order is required: orientation needs sourceAnchorRect, the arrow rectangle needs the
        /// orientation, and the menu position needs the arrow edges.
        /// </summary>
        public void UpdatePositionsValue()
        {
            this.ComputeSourceAnchorRect();
            this.FindIndicatorArrowOrientation();
            this.ComputeIndicatorArrowRect();
            this.ComputeMenuListRect();
        }

        /// <summary>
        /// Vertical placement and clamping use the screen height minus 40 pixels, so the bottom 40
        /// pixels are never used.
        /// </summary>
        private int Height => this.rotationService.DeviceConfig.ScreenHeight - 40;

        private int Width => this.rotationService.DeviceConfig.ScreenWidth;

        /// <summary>
        /// Centres the menu on the arrow's horizontal middle, then shifts it to stay inside the
        /// screen width. A menu wider than the screen is centred on the screen and overhangs both
        /// sides equally. Example with Width 400 and a menu 200 wide: an arrow middle of 50 gives
        /// 50 - 100 &lt; 0, so left is 0; an arrow middle of 350 gives 450 &gt; 400, so left is
        /// 200.
        /// </summary>
        private void AdjustContextMenuHorizontalPosition(out float contextMenuLeft)
        {
            float arrowMiddleX = ComputeMidPoint(this.arrowLeft, this.arrowRight);
            int contextMenuWidth = ContextMenu.Width;
            int contextMenuHalfWidth = ContextMenu.Width / 2;
            int screenHalfWidth = Width / 2;

            if (contextMenuWidth > Width)
            {
                contextMenuLeft = screenHalfWidth - contextMenuHalfWidth;
            }
            else if (arrowMiddleX - contextMenuHalfWidth < 0)
            {
                contextMenuLeft = 0f;
            }
            else if (arrowMiddleX + contextMenuHalfWidth > Width)
            {
                contextMenuLeft = Width - contextMenuWidth;
            }
            else
            {
                contextMenuLeft = arrowMiddleX - contextMenuHalfWidth;
            }
        }

        /// <summary>
        /// Does the same as the horizontal version on the vertical axis with Height. For example,
        /// with Height 600, a menu 300 high and an arrow middle of 500, 650 &gt; 600 gives a top of
        /// 300.
        /// </summary>
        private void AdjustContextMenuVerticalPosition(out float contextMenuTop)
        {
            float arrowMiddleY = ComputeMidPoint(this.arrowBottom, this.arrowTop);
            int contextMenuHeight = ContextMenu.Height;
            int contextMenuHalfHeight = ContextMenu.Height / 2;
            int screenHalfHeight = Height / 2;

            if (contextMenuHeight > Height)
            {
                contextMenuTop = screenHalfHeight - contextMenuHalfHeight;
            }
            else if (arrowMiddleY - contextMenuHalfHeight < 0)
            {
                contextMenuTop = 0f;
            }
            else if (arrowMiddleY + contextMenuHalfHeight > Height)
            {
                contextMenuTop = Height - contextMenuHeight;
            }
            else
            {
                contextMenuTop = arrowMiddleY - contextMenuHalfHeight;
            }
        }

        /// <summary>
        /// Puts the arrow on the anchor side facing away from its tip. Down sits above the anchor,
        /// with its bottom on the anchor top; Up sits below it; Left sits to its right; Right sits
        /// to its left. The arrow is centred on the anchor's middle along the other axis.
        /// </summary>
        private void ComputeIndicatorArrowRect()
        {
            float anchorMiddleX = ComputeMidPoint(this.sourceAnchorRect.Left, this.sourceAnchorRect.Right);
            float anchorMiddleY = ComputeMidPoint(this.sourceAnchorRect.Top, this.sourceAnchorRect.Bottom);

            float width;
            float height;
            switch (this.IndicatorOrientation)
            {
                case IndicatorOrientation.Down:
                    width = this.ArrowBase;
                    height = this.ArrowHeight;
                    this.arrowLeft = anchorMiddleX - width / 2;
                    this.arrowRight = this.arrowLeft + width;
                    this.arrowBottom = this.sourceAnchorRect.Top;
                    this.arrowTop = this.arrowBottom - height;
                    break;
                case IndicatorOrientation.Left:
                    width = this.ArrowHeight;
                    height = this.ArrowBase;
                    this.arrowLeft = this.sourceAnchorRect.Right;
                    this.arrowRight = this.arrowLeft + width;
                    this.arrowTop = anchorMiddleY - height / 2;
                    this.arrowBottom = this.arrowTop + height;
                    break;
                case IndicatorOrientation.Right:
                    width = this.ArrowHeight;
                    height = this.ArrowBase;
                    this.arrowRight = this.sourceAnchorRect.Left;
                    this.arrowLeft = this.arrowRight - width;
                    this.arrowTop = anchorMiddleY - height / 2;
                    this.arrowBottom = this.arrowTop + height;
                    break;
                case IndicatorOrientation.Up:
                    width = this.ArrowBase;
                    height = this.ArrowHeight;
                    this.arrowLeft = anchorMiddleX - width / 2;
                    this.arrowRight = this.arrowLeft + width;
                    this.arrowTop = this.sourceAnchorRect.Bottom;
                    this.arrowBottom = this.arrowTop + height;
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(this.IndicatorOrientation),
                    this.IndicatorOrientation, null);
            }

            // Each edge is clamped on its own into the padding..screen-minus-padding range. The
            // upper bound for left and top is reduced by the arrow's size, so the full arrow fits
            // where there is room.
            this.arrowLeft = Math.Min(Math.Max(this.ScreenSidePadding, this.arrowLeft), Width - width - this.ScreenSidePadding);
            this.arrowRight = Math.Min(Math.Max(this.ScreenSidePadding, this.arrowRight), Width - this.ScreenSidePadding);
            this.arrowTop = Math.Min(Math.Max(this.ScreenSidePadding, this.arrowTop), Height - height - this.ScreenSidePadding);
            this.arrowBottom = Math.Min(Math.Max(this.ScreenSidePadding, this.arrowBottom), Height - this.ScreenSidePadding);

            // On Android the indicator element is resized to the clamped arrow rectangle, rounded
            // up to whole pixels. Other platforms keep its current size.
            if (DeviceUtils.Platform == Platform.Android && Indicator != null)
            {
                Indicator.Width = (int)Math.Ceiling(this.arrowRight - this.arrowLeft);
                Indicator.Height = (int)Math.Ceiling(this.arrowBottom - this.arrowTop);
            }

            // The indicator's top-left corner is the origin of the local triangle path.
            float indicatorPositionX = this.arrowLeft;
            float indicatorPositionY = this.arrowTop;
            this.IndicatorPosition = new Point(indicatorPositionX, indicatorPositionY);
        }

        /// <summary>
        /// Places the menu on the side away from the arrow tip, overlapping the arrow by Offset.
        /// The other axis is centred and clamped through the Adjust methods, but the arrow axis is
        /// not clamped. Example for Down: arrowTop 300, Offset 2 and menu height 100 give a bottom
        /// of 302 and a top of 202.
        /// </summary>
        private void ComputeMenuListRect()
        {
            int contextMenuWidth = ContextMenu.Width;
            int contextMenuHeight = ContextMenu.Height;
            float contextMenuLeft;
            float contextMenuTop;

            switch (this.IndicatorOrientation)
            {
                case IndicatorOrientation.Down:
                    float contextMenuBottom = this.arrowTop + this.Offset;
                    contextMenuTop = contextMenuBottom - contextMenuHeight;
                    this.AdjustContextMenuHorizontalPosition(out contextMenuLeft);
                    break;
                case IndicatorOrientation.Left:
                    contextMenuLeft = this.arrowRight - this.Offset;
                    this.AdjustContextMenuVerticalPosition(out contextMenuTop);
                    break;
                case IndicatorOrientation.Right:
                    float contextMenuRight = this.arrowLeft + this.Offset;
                    contextMenuLeft = contextMenuRight - contextMenuWidth;
                    this.AdjustContextMenuVerticalPosition(out contextMenuTop);
                    break;
                case IndicatorOrientation.Up:
                    contextMenuTop = this.arrowBottom - this.Offset;
                    this.AdjustContextMenuHorizontalPosition(out contextMenuLeft);
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(this.IndicatorOrientation),this.IndicatorOrientation, null);
            }
            
            this.ContextMenuPosition = new Point(contextMenuLeft, contextMenuTop);
        }

        private float ComputeMidPoint(float p1, float p2)
        {
            return (p1 + p2) / 2f;
        }

        /// <summary>
        /// Right and bottom come from the already clamped left and top plus the full anchor size.
        /// An anchor at left -20 with width 100 therefore becomes 0..100 rather than 0..80, unless
        /// it is capped at Width.
        /// </summary>
        private void ComputeSourceAnchorRect()
        {
            Rectangle anchorRect = this.GetAnchorRectangle();

            float left = Math.Min(Math.Max(0, anchorRect.Left), this.Width);
            float right = Math.Min(Math.Max(0, left + this.Anchor.Width), this.Width);
            float top = Math.Min(Math.Max(0, anchorRect.Top), this.Height);
            float bottom = Math.Min(Math.Max(0, top + this.Anchor.Height), this.Height);
            this.sourceAnchorRect = new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Builds the triangle in local coordinates, ignoring rect.X and rect.Y. The tip sits at
        /// the middle of the side named by the orientation, and the other two points are the
        /// corners of the opposite side.
        /// </summary>
        private Path CreateTrianglePath(Rectangle rect, IndicatorOrientation orientation)
        {
            var path = new Path();
            switch (orientation)
            {
                case IndicatorOrientation.Down:
                    path.MoveTo(0f, 0f);
                    path.LineTo(rect.Width / 2f, rect.Height);
                    path.LineTo(rect.Width, 0f);
                    break;
                case IndicatorOrientation.Left:
                    path.MoveTo(rect.Width, 0);
                    path.LineTo(0, rect.Height / 2f);
                    path.LineTo(rect.Width, rect.Height);
                    break;
                case IndicatorOrientation.Right:
                    path.MoveTo(0, 0);
                    path.LineTo(rect.Width, rect.Height / 2f);
                    path.LineTo(0, rect.Height);
                    break;
                case IndicatorOrientation.Up:
                    path.MoveTo(0, rect.Height);
                    path.LineTo(rect.Width / 2f, 0);
                    path.LineTo(rect.Width, rect.Height);
                    break;
                default: throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null);
            }

            return path;
        }

        /// <summary>
        /// Each value is how far the menu, plus the arrow and minus Offset, would pass that screen
        /// edge when placed on that side; the result is never below zero. Left orientation puts the
        /// menu to the right, so overflowRightSide decides it. Example: Width 400, anchor Right
        /// 300, ArrowHeight 15, Offset 0 and a menu 120 wide give 435 - 400 = 35, so Left does not
        /// fit.
        /// </summary>
        private void FindIndicatorArrowOrientation()
        {
            float overflowRightSide = Math.Max(0f, this.sourceAnchorRect.Right + this.ArrowHeight - this.Offset + this.ContextMenu.Width - Width);
            float overflowLeftSide = Math.Max(0f, -(this.sourceAnchorRect.Left - this.ArrowHeight + this.Offset - this.ContextMenu.Width));
            float overflowBottomSide = Math.Max(0f, this.sourceAnchorRect.Bottom + this.ArrowHeight - this.Offset + this.ContextMenu.Height - Height);
            float overflowTopSide = Math.Max(0f, -(this.sourceAnchorRect.Top - this.ArrowHeight + this.Offset - this.ContextMenu.Height));

            // The values are floored at 0, so comparing with float.Epsilon is in effect a test for
            // exactly zero overflow.
            var canBePlacedLeft = overflowRightSide < float.Epsilon;
            var canBePlacedRight = overflowLeftSide < float.Epsilon;
            var canBePlacedUp = overflowBottomSide < float.Epsilon;
            var canBePlacedDown = overflowTopSide < float.Epsilon;

            // The anchor's quadrant picks two candidates: the horizontal side facing the screen
            // centre is tried first, then the vertical one. If neither fits, the smaller overflow
            // wins, and a tie goes to the vertical orientation. A centre exactly on half the width
            // counts as left, and one exactly on half the height counts as bottom.
            var anchorMiddle = new Point(ComputeMidPoint(this.sourceAnchorRect.Left, this.sourceAnchorRect.Right),
                ComputeMidPoint(this.sourceAnchorRect.Top, this.sourceAnchorRect.Bottom));
            int halfScreenWidth = Width / 2;
            int halfScreenHeight = Height / 2;
            if (anchorMiddle.X <= halfScreenWidth && anchorMiddle.Y < halfScreenHeight)
            {
                // top left corner
                if (canBePlacedLeft)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Left;
                }
                else if (canBePlacedUp)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Up;
                }
                else if (overflowRightSide < overflowBottomSide)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Left;
                }
                else
                {
                    this.IndicatorOrientation = IndicatorOrientation.Up;
                }
            }
            else if (anchorMiddle.X > halfScreenWidth && anchorMiddle.Y < halfScreenHeight)
            {
                // top right corner
                if (canBePlacedRight)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Right;
                }
                else if (canBePlacedUp)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Up;
                }
                else if (overflowLeftSide < overflowBottomSide)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Right;
                }
                else
                {
                    this.IndicatorOrientation = IndicatorOrientation.Up;
                }

            }
            else if (anchorMiddle.X > halfScreenWidth && anchorMiddle.Y >= halfScreenHeight)
            {
                // bottom right corner
                if (canBePlacedRight)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Right;
                }
                else if (canBePlacedDown)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Down;
                }
                else if (overflowLeftSide < overflowTopSide)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Right;
                }
                else
                {
                    this.IndicatorOrientation = IndicatorOrientation.Down;
                }
            }
            else
            {
                // bottom left corner
                if (canBePlacedLeft)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Left;
                }
                else if (canBePlacedDown)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Down;
                }
                else if (overflowRightSide < overflowTopSide)
                {
                    this.IndicatorOrientation = IndicatorOrientation.Left;
                }
                else
                {
                    this.IndicatorOrientation = IndicatorOrientation.Down;
                }
            }
        }

        /// <summary>
        /// Both the anchor's top-left corner and the BaseContainer origin are converted into main
        /// layer coordinates. Their difference gives the anchor position relative to BaseContainer,
        /// with the anchor's own size.
        /// </summary>
        private Rectangle GetAnchorRectangle()
        {
            IUIForegroundWindow mainLayer = this.layerService.MainLayer;
            Point topLeftPointToView = this.Anchor.ConvertTopLeftPointToView(mainLayer);
            Point topLeftPoint = this.BaseContainer.ConvertPointToView(new Point(0, 0), mainLayer);
            var anchorRectangle = new Rectangle(topLeftPointToView.X - topLeftPoint.X,
                topLeftPointToView.Y - topLeftPoint.Y, this.Anchor.Width, this.Anchor.Height);
            return anchorRectangle;
        }
    }
}
