/*
 * Extends the image view with several additions: a song title and subtitle under the image, an
 * options icon beside the text, a purchased or free badge in the image's lower right corner, and a
 * sliding toast over the image. The Name, SubName and SongTypeImage setters store state and
 * request layout. OnMeasure then places the icons and, when InvalidText is set, rebuilds the text
 * layouts, capped at two lines with an ellipsis. The title is built first because the subtitle
 * rule reads its line count from the shared static _textIsMultiline. Draw paints the base image,
 * the icons and the text, then draws the toast child clipped to the image while it animates. Taps
 * below the image go to NameAction; other taps go to the image action unless a toast is running.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Communication.Galaxie;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Font = Cyrodor.UI.Core.API.Graphic.Font;
using Point = Cyrodor.UI.Core.API.Structure.Point;
using Rectangle = Cyrodor.UI.Core.API.Structure.Rectangle;
using TextLayout = Android.Text.Layout;

namespace SyviRen.Android.Component
{
    public class SectionSongAndroid : SectionImageAndroid, ISectionSongProperty
    {
        protected static readonly float IMAGE_TEXT_PADDING;
        protected static readonly float OPTION_IMAGE_PADDING;
        protected static readonly float SONG_TYPE_IMAGE_PADDING;
        protected static readonly TextPaint SUB_TEXT_PAINT;
        protected static readonly float TEXT_PADDING;
        protected static readonly TextPaint TEXT_PAINT;
        /// <summary>
        /// Appended after a trimmed last line.
        /// </summary>
        protected static string Ellipsis;

        /// <summary>
        /// Set when the text changes or a layout turns out to be disposed; OnMeasure rebuilds the
        /// layouts and clears it.
        /// </summary>
        protected bool InvalidText;
        /// <summary>
        /// Height of the title layout, the extra downward shift applied before the subtitle is
        /// drawn.
        /// </summary>
        protected int SubTextOffset;

        /// <summary>
        /// Y at which the title starts: the image bottom plus the image-text padding.
        /// </summary>
        protected int TextOffset;
        private static readonly Drawable FREE_SONG_ICON;
        private static readonly Drawable OPTIONS_ICON;
        private static readonly Drawable PURCHASED_ICON;
        /// <summary>
        /// Static, so it holds the result of the most recent LayoutText call of any instance;
        /// SubLayoutText must follow its matching LayoutText.
        /// </summary>
        private static bool _textIsMultiline;

        private readonly Context context;
        private Drawable currentTypeIcon;
        private Point currentTypeIconPosition;
        private int footerOffset;
        /// <summary>
        /// True from StartToastAnimation until DestroyToast; it blocks a second toast and image
        /// taps.
        /// </summary>
        private bool isAnimating;
        private StaticLayout layout;
        private string name;
        private Point optionsIconPosition;
        private string songTypeImage;
        private StaticLayout subLayout;
        private string subName;
        private SectionSongToastAndroid toast;

        public SectionSongAndroid(Context context) : base(context)
        {
            this.context = context;
        }

        /// <summary>
        /// Area around the options icon in dp, rebuilt together with the text layouts.
        /// </summary>
        public Rectangle AnchorSubset { get; private set; }

        public string Name
        {
            get => name;
            set
            {
                if (name != value)
                {
                    name = value;
                    InvalidText = true;
                    // A new song name removes any toast still showing for the previous one.
                    DestroyToast();
                    RequestLayout();
                }
            }
        }

        public Action NameAction { get; set; }

        public bool OptionsImageIsVisible { get; set; }

        public string SongTypeImage
        {
            get => songTypeImage;
            set
            {
                if (songTypeImage != value)
                {
                    songTypeImage = value;
                    // Both purchased names map to the purchased badge and all four free names to
                    // the free badge; any other value hides the badge.
                    if (songTypeImage == Images.PurchasedSong || songTypeImage == Images.PurchasedSongSk)
                    {
                        currentTypeIcon = PURCHASED_ICON;
                    }
                    else if (songTypeImage == Images.FreeSong || songTypeImage == Images.FreeSongLarge ||
                             songTypeImage == Images.FreeSongSk || songTypeImage == Images.FreeSongLargeSk)
                    {
                        currentTypeIcon = FREE_SONG_ICON;
                    }
                    else
                    {
                        currentTypeIcon = null;
                    }
                    RequestLayout();
                }
            }
        }

        public string SubName
        {
            get => subName;
            set
            {
                if (subName != value)
                {
                    subName = value;
                    InvalidText = true;
                    RequestLayout();
                }
            }
        }

        public override void Draw(Canvas canvas)
        {
            // This Save is matched by the Restore after the text, which undoes the text
            // translations.
            canvas.Save();
            // Paints the image, resource or placeholder from the base class.
            base.Draw(canvas);

            if (OptionsImageIsVisible)
            {
                // Icon bounds sit at the origin, so translating the canvas positions the icon and
                // translating back undoes the move.
                canvas.Translate(optionsIconPosition.X, optionsIconPosition.Y);
                OPTIONS_ICON.Draw(canvas);
                canvas.Translate(-optionsIconPosition.X, -optionsIconPosition.Y);
            }

            if (currentTypeIcon != null)
            {
                canvas.Translate(currentTypeIconPosition.X, currentTypeIconPosition.Y);
                currentTypeIcon.Draw(canvas);
                canvas.Translate(-currentTypeIconPosition.X, -currentTypeIconPosition.Y);
            }


            // Text is drawn at the left padding, TextOffset down; the subtitle then moves down by
            // the title's height.
            canvas.Translate(PaddingLeft, TextOffset);

            try
            {
                layout?.Draw(canvas);
            }
            catch (ObjectDisposedException)
            {
                // A disposed layout is skipped; flagging InvalidText and requesting layout makes
                // OnMeasure build fresh ones.
                InvalidText = true;
                RequestLayout();
            }

            canvas.Translate(0, SubTextOffset);

            try
            {
                subLayout?.Draw(canvas);
            }
            catch (ObjectDisposedException)
            {
                InvalidText = true;
                RequestLayout();
            }

            canvas.Restore();

            if (toast != null && isAnimating)
            {
                // BaseDraw runs ViewGroup.Draw, which draws the toast child; clipping to the image
                // keeps the slide visible only inside the square.
                canvas.ClipRect(
                    new global::Android.Graphics.Rect((int)ImageDestinationRect.Left, (int)ImageDestinationRect.Top,
                        (int)ImageDestinationRect.Right, (int)ImageDestinationRect.Bottom));
                BaseDraw(canvas);
            }
        }

        public void StartToastAnimation(string songQueuedFeedback)
        {
            // A second call while a toast is running does nothing.
            if (!isAnimating)
            {
                isAnimating = true;
                // The toast is sized to the image rectangle and positioned by OnLayout.
                toast = new SectionSongToastAndroid(context, songQueuedFeedback, ImageDestinationRect);

                AddView(toast, (int)ImageDestinationRect.Width, (int)ImageDestinationRect.Height);
                toast.StartAnimation();
                // DestroyToast removes and disposes the toast once its slide-out ends.
                toast.IsDoneAnimating += DestroyToast;
            }
        }

        static SectionSongAndroid()
        {
            // Paddings are converted from dp to pixels once, for all instances.
            IMAGE_TEXT_PADDING = AndroidUtils.ConvertDpToPixels(4);
            OPTION_IMAGE_PADDING = AndroidUtils.ConvertDpToPixels(4);
            SONG_TYPE_IMAGE_PADDING = AndroidUtils.ConvertDpToPixels(4);
            TEXT_PADDING = AndroidUtils.ConvertDpToPixels(2);
            Ellipsis = "…";

            var textFont = Fonts.BLACK.WithSize(FontDimensions.SONG_FONT_SIZE);
            ISwimlaneColors colors = SwimlaneColors.GetInstance();
            // Text size is the font size scaled by display density, giving pixels.
            TEXT_PAINT = new TextPaint
            {
                Color = colors.SongText.ToNative(),
                AntiAlias = true,
                TextSize = textFont.FontSize * Resources.System.DisplayMetrics.Density,
                Density = Resources.System.DisplayMetrics.Density
            };
            TEXT_PAINT.SetTypeface(textFont.ToNative());

            var subTextFont = Fonts.NORMAL.WithSize(FontDimensions.SONG_FONT_SIZE);
            SUB_TEXT_PAINT = new TextPaint
            {
                Color = colors.SongSubText.ToNative(),
                AntiAlias = true,
                TextSize = subTextFont.FontSize * Resources.System.DisplayMetrics.Density,
                Density = Resources.System.DisplayMetrics.Density
            };
            SUB_TEXT_PAINT.SetTypeface(subTextFont.ToNative());

            var context = ServiceLocator.GetService<AndroidApplicationContext>().Resources;

            // The brand picks one drawable set; tablets get the large free-song badge.
            if (AppType.Brand == AppBrand.SELLEZO)
            {
                OPTIONS_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(
                        Resource.Drawable.preview_song_options_btn_sk,
                        null)
                    : context.GetDrawable(
                        Resource.Drawable.preview_song_options_btn_sk);

                int resource = DeviceUtils.IsTablet
                    ? Resource.Drawable.img_free_song_lg_sk
                    : Resource.Drawable.img_free_song_sk;

                FREE_SONG_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(resource, null)
                    : context.GetDrawable(resource);

                PURCHASED_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(
                        Resource.Drawable.song_purchased_icon_sml_sk,
                        null)
                    : context.GetDrawable(
                        Resource.Drawable.song_purchased_icon_sml_sk);
            }
            else
            {
                OPTIONS_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(Resource.Drawable.preview_song_options_btn, null)
                    : context.GetDrawable(Resource.Drawable.preview_song_options_btn);

                int resource = DeviceUtils.IsTablet
                    ? Resource.Drawable.icon_free_song_lg
                    : Resource.Drawable.icon_free_song;

                FREE_SONG_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(resource, null)
                    : context.GetDrawable(resource);

                PURCHASED_ICON = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop
                    ? context.GetDrawable(Resource.Drawable.icon_purchased_song, null)
                    : context.GetDrawable(Resource.Drawable.icon_purchased_song);
            }

            // Bounds at the origin with intrinsic size let Draw place each icon by translating the
            // canvas.
            OPTIONS_ICON.SetBounds(0, 0, OPTIONS_ICON.IntrinsicWidth, OPTIONS_ICON.IntrinsicHeight);
            PURCHASED_ICON.SetBounds(0, 0, PURCHASED_ICON.IntrinsicWidth, PURCHASED_ICON.IntrinsicHeight);
            FREE_SONG_ICON.SetBounds(0, 0, FREE_SONG_ICON.IntrinsicWidth, FREE_SONG_ICON.IntrinsicHeight);
        }

        protected static StaticLayout LayoutText(string text, int maxTextWidth)
        {
            var textLayout = new StaticLayout(text, TEXT_PAINT, maxTextWidth, TextLayout.Alignment.AlignNormal, 1, 0, false);
            // Records for SubLayoutText whether the title uses two or more lines; on tablets it
            // stays false.
            _textIsMultiline = textLayout.LineCount >= 2 && !DeviceUtils.IsTablet;

            if (textLayout.LineCount > 2)
            {
                // Say the title breaks into "Love me " / "tender and true " / "forever": line two
                // runs from 8 to 24 and no space follows, so ComputeLastLineText returns "tender
                // and true forever…", which TrimToFit shortens until it fits on one line.
                var b = TrimToFit(
                    ComputeLastLineText(text, textLayout.GetLineStart(1), textLayout.GetLineEnd(1)),
                    maxTextWidth);

                // Line one is kept as laid out; the old layout is disposed before the replacement
                // is built.
                var trimmedText = text.Substring(0, textLayout.GetLineEnd(0)) + b;
                textLayout.Dispose();
                textLayout = new StaticLayout(trimmedText, TEXT_PAINT, maxTextWidth, TextLayout.Alignment.AlignNormal, 1, 0,
                    false);
            }
            return textLayout;
        }

        protected static StaticLayout SubLayoutText(string subText, int maxTextWidth)
        {
            // No subtitle gives no layout, and Draw then skips it.
            if (subText == null)
            {
                return null;
            }

            var subTextLayout = new StaticLayout(subText, SUB_TEXT_PAINT, maxTextWidth, TextLayout.Alignment.AlignNormal,
                1, 0, false);
            // The subtitle may keep two lines when the title has one, but only one when the title
            // has two or more.
            if (subTextLayout.LineCount > 2 || _textIsMultiline && subTextLayout.LineCount > 1)
            {
                var trimmedSubText = TrimToFit(
                    ComputeLastLineText(subText, subTextLayout.GetLineStart(_textIsMultiline ? 0 : 1),
                        subTextLayout.GetLineEnd(_textIsMultiline ? 0 : 1)),
                    maxTextWidth);

                // When the title has one line the first line is kept and the trimmed line follows;
                // otherwise only the single trimmed line remains.
                var text = !_textIsMultiline ? subText.Substring(0, subTextLayout.GetLineEnd(0)) + trimmedSubText : trimmedSubText;
                subTextLayout.Dispose();
                subTextLayout = new StaticLayout(text, SUB_TEXT_PAINT, maxTextWidth, TextLayout.Alignment.AlignNormal, 1, 0,
                    false);
            }
            return subTextLayout;
        }

        /// <summary>
        /// Virtual so subclasses can supply their own text; OnMeasure calls it after the title
        /// layout.
        /// </summary>
        protected virtual StaticLayout GenerateSubTextLayout(int maxWidth)
        {
            return SubLayoutText(subName, maxWidth);
        }

        protected virtual StaticLayout GenerateTextLayout(int maxWidth)
        {
            return LayoutText(name, maxWidth);
        }

        protected override void Dispose(bool disposing)
        {
            // Clears the name callback and removes any toast before the base disposal.
            NameAction = null;
            DestroyToast();
            base.Dispose(disposing);
        }

        protected override void HandleClick(float downY, float upY)
        {
            // The name area runs from the image bottom to the layout height and takes priority;
            // otherwise the image action is tried only when no toast is animating.
            if (NameAction != null && TouchesAreInside(downY, upY, ImageDestinationRect.Bottom, LayoutParameters.Height))
            {
                NameAction();
            }
            else if (!isAnimating)
            {
                base.HandleClick(downY, upY);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (toast != null)
            {
                // The toast is the only child; it covers the view from the origin to the image's
                // right and bottom edges.
                toast.Layout(0, 0, (int)ImageDestinationRect.Right, (int)ImageDestinationRect.Bottom);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            footerOffset = ImageWidth + PaddingTop;
            // footerOffset is the image bottom.
            TextOffset = footerOffset + (int)IMAGE_TEXT_PADDING;

            // With equal side paddings startX is the image's right edge: width 300 and ImageWidth
            // 280 give 300 - 10 = 290.
            int startX = MeasuredWidth - ((MeasuredWidth - ImageWidth) / 2);
            // The options icon is right-aligned inside startX and centred on the point halfway
            // between Y = ImageWidth and the view bottom: height 400 and ImageWidth 280 give 340
            // minus half the icon height.
            optionsIconPosition = new Point(
                (int)(startX - OPTION_IMAGE_PADDING - OPTIONS_ICON.IntrinsicWidth),
                (MeasuredHeight - ImageWidth) / 2 + ImageWidth - OPTIONS_ICON.IntrinsicHeight / 2);

            if (currentTypeIcon != null)
            {
                // The Y expression reduces to ImageWidth minus icon height minus padding, which
                // puts the badge in the image's lower right corner.
                currentTypeIconPosition = new Point(
                    (int)(startX - currentTypeIcon.IntrinsicWidth - SONG_TYPE_IMAGE_PADDING),
                    (int)(MeasuredHeight - (MeasuredHeight - ImageWidth) - currentTypeIcon.IntrinsicHeight -
                          SONG_TYPE_IMAGE_PADDING));
            }

            if (InvalidText)
            {
                InvalidText = false;

                // The text leaves room for the options icon plus padding on both sides: ImageWidth
                // 280, an icon of 48 and padding 4 give 224.
                int maxTextWidth = (int)(ImageWidth - OPTION_IMAGE_PADDING * 2 - OPTIONS_ICON.IntrinsicWidth);

                layout = GenerateTextLayout(maxTextWidth);
                // The title must be built first: its height offsets the subtitle, and it sets
                // _textIsMultiline for the subtitle rule.
                SubTextOffset = layout.Height;
                subLayout = GenerateSubTextLayout(maxTextWidth);

                // AnchorSubset is in dp: it starts just left of the options icon and below the
                // image, and spans the rest of the height.
                var x = AndroidUtils.ConvertPixelsToDp(optionsIconPosition.X - OPTION_IMAGE_PADDING);
                var y = AndroidUtils.ConvertPixelsToDp(ImageWidth + TEXT_PADDING);
                var width = AndroidUtils.ConvertPixelsToDp(OPTIONS_ICON.IntrinsicWidth + OPTION_IMAGE_PADDING * 2);
                var height = AndroidUtils.ConvertPixelsToDp(MeasuredHeight - ImageWidth - TEXT_PADDING);
                AnchorSubset = new Rectangle(x, y, width, height);
            }
        }

        private static string ComputeLastLineText(string fullText, int lineStartIndex, int cutIndex)
        {
            // TextUtils.IndexOf searches from cutIndex, so the line is extended to the end of the
            // following word, or to the end of the text when no space remains; TrimToFit then
            // shortens it.
            var indexOfSpace = TextUtils.IndexOf(fullText, ' ', cutIndex);
            return (indexOfSpace != -1 ? fullText.Substring(lineStartIndex, indexOfSpace - lineStartIndex) : fullText.Substring(lineStartIndex)).Trim() + Ellipsis;
        }

        private static string TrimToFit(string text, int maxWidth)
        {
            var layout = new StaticLayout(text, TEXT_PAINT, maxWidth, TextLayout.Alignment.AlignNormal, 1, 0, false);
            while (layout.LineCount > 1)
            {
                layout.Dispose();
                // Each pass drops the character just before the final ellipsis and lays out again
                // until one line remains: "abcdef…" becomes "abcde…".
                text = text.Remove(text.Length - 2, 1);
                layout = new StaticLayout(text, TEXT_PAINT, maxWidth, TextLayout.Alignment.AlignNormal, 1, 0, false);
            }
            layout.Dispose();
            return text;
        }

        private void DestroyToast()
        {
            // Cleared even when no toast exists, so a new toast can start.
            isAnimating = false;
            if (toast != null)
            {
                // The view is removed now but disposal is posted, because DestroyToast also runs
                // from the toast's own IsDoneAnimating callback, which is still on the stack then.
                RemoveView(toast);
                var tempToast = toast;
                toast = null;
                ServiceLocator.GetService<IUIThreadQueue>().Post(delegate
                {
                    // Unhooking the callback first keeps the disposed toast from calling back.
                    tempToast.IsDoneAnimating = null;
                    tempToast.Dispose();
                    toast = null;
                });
            }
        }
    }
}
