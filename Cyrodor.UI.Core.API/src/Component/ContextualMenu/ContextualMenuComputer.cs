/*
 * Positions a contextual menu and its triangular indicator inside a base container.
 * UpdatePositionsValue runs four steps in a fixed order: it brings the anchor into the container's
 * coordinates and clamps it, picks the indicator orientation from the anchor's quadrant and how
 * far the menu would overflow on each side, computes the arrow rectangle, and then places the menu
 * against the arrow. The arrow edges are kept in private fields that these steps share with
 * DrawIndicator, so DrawIndicator draws whatever the last UpdatePositionsValue call computed.
 * Anchor, BaseContainer and ContextMenu must be set before updating. The results are read back
 * through IndicatorOrientation, IndicatorPosition and ContextMenuPosition.
 */
using System;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Component.ContextualMenu
{
    /// <summary>
    ///     Computes and draw the contextual menu.
    /// </summary>
    public class ContextualMenuComputer : IContextualMenuComputer
    {
        #region Constants

        /// <summary>
        /// Smallest gap kept between the arrow rectangle and each edge of the base container when
        /// ComputeIndicatorArrowRect clamps it.
        /// </summary>
        private const int ARROW_PADDING = 8;

        #endregion Constants

        #region Properties

        /// <summary>
        ///     Gets or sets the arrow base value.
        /// </summary>
        /// <value>The arrow base value.</value>
        public int ArrowBase { get; set; } = 30;

        /// <summary>
        ///     Gets or sets the arrow height value.
        /// </summary>
        /// <value>The arrow height value.</value>
        public int ArrowHeight { get; set; } = 15;

        /// <summary>
        ///     The anchor position and dimensions in dpi.
        /// </summary>
        public IAnchor Anchor { get; set; }

        /// <summary>
        ///     The base container.
        /// </summary>
        /// <value>The base container.</value>
        public IUIElementContainer BaseContainer { get; set; }

        /// <summary>
        ///     The contextual menu item UI.
        /// </summary>
        public IUIElementContainer ContextMenu { get; set; }

        /// <summary>
        ///     Gets the contextual menu position.
        /// </summary>
        /// <value>The contextual menu position.</value>
        public Point ContextMenuPosition { get; private set; }

        /// <summary>
        ///     The indicator position and dimensions in px.
        /// </summary>
        /// <value>The indicator rect.</value>
        public IShapeElement Indicator { get; set; }

        /// <summary>
        ///     The indicator orientation.
        /// </summary>
        public IndicatorOrientation IndicatorOrientation { get; private set; }

        /// <summary>
        ///     Gets the indicator position.
        /// </summary>
        /// <value>The indicator position.</value>
        public Point IndicatorPosition { get; private set; }

        /// <summary>
        ///     Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public float Offset { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Edges of the arrow rectangle in base-container coordinates. ComputeIndicatorArrowRect
        /// writes them, and ComputeMenuListRect, the two adjust methods and DrawIndicator read
        /// them.
        /// </summary>
        private float arrowBottom;

        private float arrowLeft;
        private float arrowRight;
        private float arrowTop;

        /// <summary>
        /// Anchor rectangle in base-container coordinates, clamped to the container bounds.
        /// Orientation choice and arrow placement both start from it.
        /// </summary>
        private Rectangle sourceAnchorRect;

        private readonly ILayerService layerService;

        #endregion Fields

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:Cyrodor.UI.Core.API.Component.ContextualMenu.ContextualMenuComputer" />
        ///     class.
        /// </summary>
        public ContextualMenuComputer(ILayerService layerService)
        {
            // Failing here surfaces a missing service at construction rather than later, when
            // GetAnchorRectangle reads MainLayer.
            this.layerService = layerService ?? throw new ArgumentNullException(nameof(layerService));
        }

        #endregion Constructor

        #region IContextualMenuComputer implementation

        /// <summary>
        ///     Sets the indicator style.
        /// </summary>
        /// <param name="backgroundColor">The indicator background color.</param>
        /// <param name="borderColor">The indicator border color.</param>
        /// <param name="borderWidth">The indicator border width.</param>
        public void DrawIndicator(Color backgroundColor, Color borderColor, int borderWidth)
        {
            // Without an indicator element there is nothing to draw, but the computed positions
            // stay valid.
            if (Indicator == null)
            {
                return;
            }

            // Only the width and height of this rectangle are used, because CreateTrianglePath
            // draws relative to (0,0). The element itself is placed at IndicatorPosition.
            var arrowRect = new Rectangle(arrowLeft, arrowTop, arrowRight - arrowLeft, arrowBottom - arrowTop);

            // Removing earlier layers keeps repeated calls from stacking triangles on top of each
            // other.
            Indicator.ClearShapeLayers();

            // The fill path is closed so all three sides bound the fill. The border path below is
            // left open, so its stroke covers only the two sides that meet at the tip and not the
            // base edge.
            var maskPath = CreateTrianglePath(arrowRect, IndicatorOrientation);
            maskPath.ClosePath();

            var borderPath = CreateTrianglePath(arrowRect, IndicatorOrientation);

            var backgroundPaint = new Paint
            {
                Color = backgroundColor,
                Style = PaintStyle.Fill,
                StrokeWidth = borderWidth
            };

            var borderPaint = new Paint
            {
                Color = borderColor,
                Style = PaintStyle.Stroke,
                StrokeWidth = borderWidth
            };

            Indicator.AddShapeLayer(new ShapeLayer(backgroundPaint, maskPath));
            Indicator.AddShapeLayer(new ShapeLayer(borderPaint, borderPath));
        }

        /// <summary>
        ///     Computes the positions and values.
        /// </summary>
        public void UpdatePositionsValue()
        {
            // Order matters: orientation needs sourceAnchorRect, the arrow rectangle needs the
            // orientation, and menu placement needs the arrow edges.
            ComputeSourceAnchorRect();
            FindIndicatorArrowOrientation();
            ComputeIndicatorArrowRect();
            ComputeMenuListRect();
        }

        #endregion IContextualMenuComputer implementation

        #region General methods

        /// <summary>
        ///     Computes the arrow rectangle.
        /// </summary>
        private void ComputeIndicatorArrowRect()
        {
            // Example for Down with ArrowBase 30 and ArrowHeight 15: an anchor with left 100,
            // right 140 and top 300 has center X 120, which gives arrowLeft 105, arrowRight 135,
            // arrowBottom 300 and arrowTop 285, a triangle sitting right above the anchor.
            var anchorCenterX = ComputeMidPoint(sourceAnchorRect.Left, sourceAnchorRect.Right);
            var anchorCenterY = ComputeMidPoint(sourceAnchorRect.Top, sourceAnchorRect.Bottom);
            float width, height;

            // The orientation names the direction the tip points. Down and Up lay the base
            // horizontally (width ArrowBase). Left and Right rotate it, swapping width and height,
            // and put the arrow beside the anchor.
            switch (IndicatorOrientation)
            {
                case IndicatorOrientation.Down:
                    width = ArrowBase;
                    height = ArrowHeight;
                    arrowLeft = anchorCenterX - (width / 2);
                    arrowRight = arrowLeft + width;
                    arrowBottom = sourceAnchorRect.Top;
                    arrowTop = arrowBottom - height;
                    break;
                case IndicatorOrientation.Left:
                    width = ArrowHeight;
                    height = ArrowBase;
                    arrowLeft = sourceAnchorRect.Right;
                    arrowRight = arrowLeft + width;
                    arrowTop = anchorCenterY - (height / 2);
                    arrowBottom = arrowTop + height;
                    break;
                case IndicatorOrientation.Right:
                    width = ArrowHeight;
                    height = ArrowBase;
                    arrowRight = sourceAnchorRect.Left;
                    arrowLeft = arrowRight - width;
                    arrowTop = anchorCenterY - (height / 2);
                    arrowBottom = arrowTop + height;
                    break;
                case IndicatorOrientation.Up:
                    width = ArrowBase;
                    height = ArrowHeight;
                    arrowLeft = anchorCenterX - (width / 2);
                    arrowRight = arrowLeft + width;
                    arrowTop = sourceAnchorRect.Bottom;
                    arrowBottom = arrowTop + height;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(IndicatorOrientation), IndicatorOrientation, null);
            }

            // Clamping shifts the arrow but keeps its size. With Width 360 and width 30, arrowLeft
            // must lie in [8, 322], so 340 becomes 322 and arrowRight becomes 352. If the
            // container is narrower than width plus twice the padding, the first branch wins.
            if (arrowLeft < ARROW_PADDING)
            {
                arrowLeft = ARROW_PADDING;
                arrowRight = arrowLeft + width;
            }
            else if (arrowLeft > Width - ARROW_PADDING - width)
            {
                arrowLeft = Width - ARROW_PADDING - width;
                arrowRight = arrowLeft + width;
            }

            // Same clamp on the vertical axis, against Height.
            if (arrowTop < ARROW_PADDING)
            {
                arrowTop = ARROW_PADDING;
                arrowBottom = arrowTop + height;
            }
            else if (arrowTop > Height - ARROW_PADDING - height)
            {
                arrowTop = Height - ARROW_PADDING - height;
                arrowBottom = arrowTop + height;
            }

            // Applying the size on the indicator. The shape expand will be done in OS specific code
            if (DeviceUtils.Platform == Platform.Android && Indicator != null)
            {
                // Ceiling rounds fractional extents up, so a 14.5-unit height becomes 15 and the
                // element is never smaller than the triangle.
                Indicator.Width = (int) Math.Ceiling(arrowRight - arrowLeft);
                Indicator.Height = (int) Math.Ceiling(arrowBottom - arrowTop);
            }

            // Only the top-left corner is published; the size follows from ArrowBase and
            // ArrowHeight and the orientation.
            IndicatorPosition = new Point(arrowLeft, arrowTop);
        }

        /// <summary>
        ///     Computes the contextual menu item list rectangle.
        /// </summary>
        private void ComputeMenuListRect()
        {
            // The menu is placed flush against the arrow's base on the orientation axis, with
            // Offset pulling it back over the arrow. On the other axis it is centered on the arrow
            // and clamped by the adjust methods.
            var menuListWidth = ContextMenu.Width;
            var menuListHeight = ContextMenu.Height;
            float menuListLeft, menuListTop;

            switch (IndicatorOrientation)
            {
                case IndicatorOrientation.Down:
                    // Example: arrowTop 285, Offset 2 and menu height 200 give menuListTop 87, so
                    // the menu's bottom sits at 287, two units over the arrow's base.
                    menuListTop = arrowTop + Offset - menuListHeight;
                    AdjustContextMenuHorizontalPosition(out menuListLeft);
                    break;

                // The menu sits to the right of the arrow, starting Offset units inside
                // arrowRight.
                case IndicatorOrientation.Left:
                    menuListLeft = arrowRight - Offset;
                    AdjustContextMenuVerticalPosition(out menuListTop);
                    break;

                case IndicatorOrientation.Right:
                    // The menu sits to the left of the arrow, its right edge Offset units past
                    // arrowLeft.
                    menuListLeft = arrowLeft + Offset - menuListWidth;
                    AdjustContextMenuVerticalPosition(out menuListTop);
                    break;

                case IndicatorOrientation.Up:
                    menuListTop = arrowBottom - Offset;
                    AdjustContextMenuHorizontalPosition(out menuListLeft);
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(IndicatorOrientation), IndicatorOrientation, null);
            }

            // Only the axis perpendicular to the orientation is clamped. On the arrow's axis the
            // menu may still extend past the container if no side fitted.
            ContextMenuPosition = new Point(menuListLeft, menuListTop);
        }

        /// <summary>
        /// Float division keeps the half unit: 100 and 141 give 120.5.
        /// </summary>
        private float ComputeMidPoint(float p1, float p2)
        {
            return (p1 + p2) / 2;
        }

        /// <summary>
        ///     Computes the source anchor rectangle.
        /// </summary>
        private void ComputeSourceAnchorRect()
        {
            /*
             * Get the anchor coord relative to main layer and convert it relative to the BaseContainer
             * This is a work around to have correct placement in the case the base container and the main activity / app window
             * are on different location
             */
            var anchorRect = GetAnchorRectangle();
            // Left and top are clamped to the container first, and right and bottom are then
            // derived from them plus the full anchor size and clamped again. An anchor at Left -20
            // with Width 50 becomes 0 to 50, while one at Left 340 in a 360-wide container becomes
            // 340 to 360.
            var anchorLeft = Math.Min(Math.Max(0, anchorRect.Left), Width);
            var anchorRight = Math.Min(Math.Max(0, anchorLeft + Anchor.Width), Width);
            var anchorTop = Math.Min(Math.Max(0, anchorRect.Top), Height);
            var anchorBottom = Math.Min(Math.Max(0, anchorTop + Anchor.Height), Height);

            sourceAnchorRect = new Rectangle(anchorLeft, anchorTop, anchorRight - anchorLeft, anchorBottom - anchorTop);
        }

        /// <summary>
        ///     Gets the anchor rectangle.
        /// </summary>
        /// <returns>The anchor rectangle.</returns>
        private Rectangle GetAnchorRectangle()
        {
            // The anchor's corner and the container's origin are both expressed in main-layer
            // coordinates and then subtracted. An anchor at (120, 500) with the container origin
            // at (0, 80) gives (120, 420). The size is copied unchanged from Anchor.
            var mainLayer = layerService.MainLayer;
            var anchorPositionTopLeftRelativeToMainLayer = Anchor.ConvertTopLeftPointToView(mainLayer);
            var topLeftPositionBaseContainerRelativeToMainLayer = BaseContainer.ConvertPointToView(new Point(0, 0), mainLayer);
            return new Rectangle(anchorPositionTopLeftRelativeToMainLayer.X - topLeftPositionBaseContainerRelativeToMainLayer.X,
                                   anchorPositionTopLeftRelativeToMainLayer.Y - topLeftPositionBaseContainerRelativeToMainLayer.Y,
                                   Anchor.Width, Anchor.Height);
        }

        /// <summary>
        ///     Draw the path for the indicator.
        /// </summary>
        /// <returns>The triangle path.</returns>
        /// <param name="rect">Rect.</param>
        /// <param name="orientation">indicator orientation.</param>
        private Path CreateTrianglePath(Rectangle rect, IndicatorOrientation orientation)
        {
            // Coordinates are local to the arrow rectangle, with the origin at its top-left. The
            // tip is at the midpoint of the side named by the orientation, and the two other
            // points are the ends of the opposite side.
            var path = new Path();

            switch (orientation)
            {
                case IndicatorOrientation.Down:
                    path.MoveTo(0, 0);
                    path.LineTo(rect.Width / 2, rect.Height);
                    path.LineTo(rect.Width, 0);
                    break;
                case IndicatorOrientation.Left:
                    path.MoveTo(rect.Width, 0);
                    path.LineTo(0, rect.Height / 2);
                    path.LineTo(rect.Width, rect.Height);
                    break;
                case IndicatorOrientation.Right:
                    path.MoveTo(0, 0);
                    path.LineTo(rect.Width, rect.Height / 2);
                    path.LineTo(0, rect.Height);
                    break;
                case IndicatorOrientation.Up:
                    path.MoveTo(0, rect.Height);
                    path.LineTo(rect.Width / 2, 0);
                    path.LineTo(rect.Width, rect.Height);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(orientation), orientation, null);
            }

            return path;
        }

        /// <summary>
        ///     Finds the arrow orientation.
        /// </summary>
        private void FindIndicatorArrowOrientation()
        {
            // Each value is how far the menu would stick out of the container if it were placed on
            // that side: anchor edge plus arrow height, minus the Offset overlap, plus menu size.
            // Example: right 140, ArrowHeight 15, Offset 0, menu width 200 and Width 360 give 355
            // - 360 = -5, which floors to 0, so the right side fits.
            var overflowRight = Math.Max(0, sourceAnchorRect.Right + ArrowHeight - Offset + ContextMenu.Width - Width);
            var overflowLeft = Math.Max(0, -(sourceAnchorRect.Left - ArrowHeight + Offset - ContextMenu.Width));
            var overflowBottom = Math.Max(0, sourceAnchorRect.Bottom + ArrowHeight - Offset + ContextMenu.Height - Height);
            var overflowTop = Math.Max(0, -(sourceAnchorRect.Top - ArrowHeight + Offset - ContextMenu.Height));

            // Because Math.Max already floors each overflow at 0, a side fits exactly when its
            // overflow is zero.
            var hasRightFit = overflowRight < float.Epsilon;
            var hasLeftFit = overflowLeft < float.Epsilon;

            var hasBottomFit = overflowBottom < float.Epsilon;
            var hasTopFit = overflowTop < float.Epsilon;

            // The anchor center picks a quadrant against the container halves. A center exactly on
            // the vertical midline counts as left, and one exactly on the horizontal midline
            // counts as bottom.
            var anchorCenter = new Point(ComputeMidPoint(sourceAnchorRect.Left, sourceAnchorRect.Right), ComputeMidPoint(sourceAnchorRect.Top, sourceAnchorRect.Bottom));
            // Width and Height are ints, so the halves use integer division: 361 gives 180.
            var halfWidth = Width / 2;
            var halfHeight = Height / 2;

            // In every quadrant, placing the menu horizontally toward the roomier side comes
            // first, and vertical placement toward the roomier side comes second. When neither
            // fits, the smaller overflow wins, and ties go to the vertical orientation. Left/Right
            // put the menu right/left of the anchor, and Up/Down put it below/above.
            if (anchorCenter.X <= halfWidth && anchorCenter.Y < halfHeight)
            {
                // Top Left.
                if (hasRightFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Left;
                }
                else if (hasBottomFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Up;
                }
                else
                {
                    // Example: overflowRight 20 and overflowBottom 35 choose Left, because the
                    // menu would be cut by less on the right; 35 against 35 chooses Up.
                    if (overflowRight < overflowBottom)
                    {
                        IndicatorOrientation = IndicatorOrientation.Left;
                    }
                    else
                    {
                        IndicatorOrientation = IndicatorOrientation.Up;
                    }
                }
            }
            else if (anchorCenter.X > halfWidth && anchorCenter.Y < halfHeight)
            {
                // Top Right.
                if (hasLeftFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Right;
                }
                else if (hasBottomFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Up;
                }
                else
                {
                    if (overflowLeft < overflowBottom)
                    {
                        IndicatorOrientation = IndicatorOrientation.Right;
                    }
                    else
                    {
                        IndicatorOrientation = IndicatorOrientation.Up;
                    }
                }
            }
            else if (anchorCenter.X > halfWidth && anchorCenter.Y >= halfHeight)
            {
                // Bottom Right.
                if (hasLeftFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Right;
                }
                else if (hasTopFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Down;
                }
                else
                {
                    if (overflowLeft < overflowTop)
                    {
                        IndicatorOrientation = IndicatorOrientation.Right;
                    }
                    else
                    {
                        IndicatorOrientation = IndicatorOrientation.Down;
                    }
                }
            }
            else
            {
                // Bottom Left.
                if (hasRightFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Left;
                }
                else if (hasTopFit)
                {
                    IndicatorOrientation = IndicatorOrientation.Down;
                }
                else
                {
                    if (overflowRight < overflowTop)
                    {
                        IndicatorOrientation = IndicatorOrientation.Left;
                    }
                    else
                    {
                        IndicatorOrientation = IndicatorOrientation.Down;
                    }
                }
            }
        }

        /// <summary>
        ///     Adjusts the contextual menu horizontal position.
        /// </summary>
        private void AdjustContextMenuHorizontalPosition(out float contextMenuLeft)
        {
            // Centers the menu on the arrow's midpoint, then clamps it to the container. With
            // Width 360 and menu width 200, a midpoint of 320 gives 320 + 100 > 360, so left
            // becomes 160, and a midpoint of 50 gives left 0. A menu wider than the container is
            // centered on the container instead.
            var ap = ComputeMidPoint(arrowLeft, arrowRight);
            var cmw = ContextMenu.Width;
            var cmhw = ContextMenu.Width / 2;
            var hw = Width / 2;

            if (cmw > Width)
            {
                contextMenuLeft = hw - cmhw;
            }
            else if (ap - cmhw < 0)
            {
                contextMenuLeft = 0;
            }
            else if (ap + cmhw > Width)
            {
                contextMenuLeft = Width - cmw;
            }
            else
            {
                contextMenuLeft = ap - cmhw;
            }
        }

        /// <summary>
        ///     Adjusts the contextual menu vertical position.
        /// </summary>
        private void AdjustContextMenuVerticalPosition(out float contextMenuTop)
        {
            // Vertical counterpart of the horizontal adjustment, using the arrow's vertical
            // midpoint and the container height.
            var ap = ComputeMidPoint(arrowBottom, arrowTop);
            var cmh = ContextMenu.Height;
            var cmhh = ContextMenu.Height / 2;
            var hh = Height / 2;

            if (cmh > Height)
            {
                contextMenuTop = hh - cmhh;
            }
            else if (ap - cmhh < 0)
            {
                contextMenuTop = 0;
            }
            else if (ap + cmhh > Height)
            {
                contextMenuTop = Height - cmh;
            }
            else
            {
                contextMenuTop = ap - cmhh;
            }
        }

        /// <summary>
        /// Both read BaseContainer on every access, so they follow its current size and need
        /// BaseContainer to be set.
        /// </summary>
        private int Height => BaseContainer.Height;

        private int Width => BaseContainer.Width;

        #endregion General methods
    }
}
