/*
 * Extends TextView so that, when a break position is set, text that overflows the available lines
 * or height is shortened around that position with an inserted "..." rather than at its end. The
 * view hands the work to CustomEllipsisHelper: OnMeasure asks it to build a StaticLayout of the
 * shortened text and sizes the view from that layout, and OnDraw paints the stored layout instead
 * of the base text. Setting the break position or changing the text requests a new layout only
 * once a custom layout exists. Setting the position to -1 discards the layout and restores normal
 * drawing.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Structure;


using GravityFlags = Android.Views.GravityFlags;
using Size = Cyrodor.UI.Core.API.Structure.Size;

namespace Cyrodor.UI.Android.API.Component
{
    public class SCTextView : TextView
    {
        /// <summary>
        /// One helper per view, created in every constructor; it holds the break position, the
        /// optional attributed text and the custom layout that OnMeasure builds and OnDraw paints.
        /// </summary>
        private CustomEllipsisHelper ellipsisHelper;

        public override int MaxLines => base.MaxLines;

        /// <summary>
        /// Character index at which the "..." is inserted when the text does not fit; -1 turns the
        /// custom ellipsis off.
        /// </summary>
        public int LineBreakPosition 
        { 
            get => ellipsisHelper.LineBreakPosition; 
            set
            {
                ellipsisHelper.LineBreakPosition = value;

                // A relayout is requested only when a custom layout already exists; the first one
                // is built by the next measure pass that finds the helper active.
                if ((value != -1) && (ellipsisHelper.TextLayout != null))
                {
                    RequestLayout();
                }
            } 
        }

        /// <summary>
        /// Invoked after SetText, and only when the new characters differ from the old ones.
        /// </summary>
        public Action TextChangedAction { get; set; }

        public SCTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { ellipsisHelper = new CustomEllipsisHelper(this); }

        public SCTextView(Context context) : base(context) { ellipsisHelper = new CustomEllipsisHelper(this); }
        public SCTextView(Context context, IAttributeSet attrs) : base(context, attrs) { ellipsisHelper = new CustomEllipsisHelper(this); }
        public SCTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { ellipsisHelper = new CustomEllipsisHelper(this); }
        public SCTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { ellipsisHelper = new CustomEllipsisHelper(this); }

        public override void SetText(Java.Lang.ICharSequence text, BufferType type)
        {
            var oldText = Text;
            // Compares characters rather than references, so setting equal text neither requests
            // layout nor raises TextChangedAction; null text is compared as empty.
            var changed = !oldText.SequenceEqual(text ?? Enumerable.Empty<char>());

            base.SetText(text, type);

            if (changed)
            {
                // The custom layout is built from the text at measure time, so a text change needs
                // a new measure to rebuild it.
                if (ellipsisHelper.TextLayout != null)
                {
                    RequestLayout();
                }

                TextChangedAction?.Invoke();
            }
        }

        /// <summary>
        /// When set, the helper shortens the native form of this attributed text instead of the
        /// plain Text; setting it does not request layout by itself.
        /// </summary>
        internal AttributedText AttributedText
        {
            get => ellipsisHelper.AttributedText;
            set
            {
                ellipsisHelper.AttributedText = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The callback is cleared and the helper disposed so its StaticLayout is released; the
            // reference is then nulled.
            if (disposing)
            {
                TextChangedAction = null;
                ellipsisHelper?.Dispose();
                ellipsisHelper = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnDraw(Canvas canvas)
        {
            // The stored layout already holds the shortened text, so it is drawn directly, shifted
            // inside the compound padding and offset by the scroll position.
            if (ellipsisHelper.TextLayout != null)
            {
                canvas.Save();
                canvas.Translate(CompoundPaddingLeft + ScrollX, CompoundPaddingTop + ScrollY);
                ellipsisHelper.TextLayout.Draw(canvas);
                canvas.Restore();
            }
            else
            {
                base.OnDraw(canvas);
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Active means a break position is set and the width is not wrap_content; a null
            // result from the helper falls back to normal TextView measuring.
            if (ellipsisHelper.IsActive)
            {
                Size? sizeValue = ellipsisHelper.MeasureForCustomLineBreak(widthMeasureSpec, heightMeasureSpec);
                if (sizeValue != null)
                {
                    SetMeasuredDimension((int)sizeValue.Value.Width, (int)sizeValue.Value.Height);
                    return;
                }
            }
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

    }

    /// <summary>
    /// Holds the break position and builds the StaticLayout that SCTextView measures and draws when
    /// its text has to be shortened.
    /// </summary>
    public class CustomEllipsisHelper : IDisposable
    {
        private TextView textView;
        private int linebreakPosition = -1;

        /// <summary>
        /// Null LayoutParameters compare unequal to WrapContent, so without params the helper is
        /// active whenever a break position is set.
        /// </summary>
        public bool IsActive => LineBreakPosition != -1 && textView.LayoutParameters?.Width != ViewGroup.LayoutParams.WrapContent;

        public AttributedText AttributedText { get; set; }

        public int LineBreakPosition
        {
            get => linebreakPosition; 
            set
            {
                linebreakPosition = value;
                // Resetting to -1 disposes the layout, so SCTextView's OnDraw and setters return
                // to base behaviour.
                if(value == -1)
                {
                    TextLayout?.Dispose();
                    TextLayout = null;
                }
            }
        }

        /// <summary>
        /// Built in AdjustTextToIncludeCustomEllipsis during measure; null until the first active
        /// measure and again after the position is reset.
        /// </summary>
        public Layout TextLayout { get; private set; }

        public CustomEllipsisHelper(TextView aTextView)
        {
            textView = aTextView;
        }

        public void Dispose()
        {
            TextLayout?.Dispose();
            TextLayout = null;
            textView = null;
        }

        /// <summary>
        /// Returns the size to set, or null to leave measuring to TextView. Example: width AtMost
        /// 300 with 8px compound padding each side gives textWidth 284; the StaticLayout is 284
        /// wide, so the measured width is 284+16=300, then capped at 300. An Unspecified height
        /// becomes an unlimited textHeight, so only MaxLines limits the text.
        /// </summary>
        public Size? MeasureForCustomLineBreak(int widthMeasureSpec, int heightMeasureSpec)
        {
            MeasureSpecMode widthMode = View.MeasureSpec.GetMode(widthMeasureSpec);
            int width = View.MeasureSpec.GetSize(widthMeasureSpec);
            if (widthMode == MeasureSpecMode.Unspecified || textView.LayoutParameters.Width == ViewGroup.LayoutParams.WrapContent)
            {
                return null;
            }
            int height = View.MeasureSpec.GetSize(heightMeasureSpec);
            MeasureSpecMode heightMode = View.MeasureSpec.GetMode(heightMeasureSpec);
            int textWidth = width - textView.CompoundPaddingLeft - textView.CompoundPaddingRight;
            int textHeight = height - textView.CompoundPaddingTop - textView.CompoundPaddingBottom;

            // Nothing can be laid out in a zero or negative area or with a zero text size; an
            // unspecified height is exempt because its size carries no limit.
            if ((textHeight <= 0 && heightMode != MeasureSpecMode.Unspecified) || textWidth <= 0 || textView.TextSize <= 0F)
            {
                return null;
            }

            textHeight = heightMode == MeasureSpecMode.Unspecified ? int.MaxValue : textHeight;

            AdjustTextToIncludeCustomEllipsis(textWidth, textHeight);

            // Exactly specs keep the given size; otherwise the size comes from the built layout
            // plus compound padding, then is raised to the view's minimum.
            int measuredHeight = (int)heightMode == (int)MeasureSpecMode.Exactly ? height : TextLayout.Height + textView.CompoundPaddingTop + textView.CompoundPaddingBottom;
            int measuredWidth = (int)widthMode == (int)MeasureSpecMode.Exactly ? width : TextLayout.Width + textView.CompoundPaddingLeft + textView.CompoundPaddingRight;
            measuredHeight = Math.Max(measuredHeight, this.textView.MinimumHeight);
            measuredWidth = Math.Max(measuredWidth, this.textView.MinimumWidth);
            // int.MinValue is the bit pattern of the AtMost mode, so in that mode the result is
            // capped at the offered size.
            if ((int)heightMode == int.MinValue)
            {
                measuredHeight = Math.Min(measuredHeight, height);
            }
            if ((int)widthMode == int.MinValue)
            {
                measuredWidth = Math.Min(measuredWidth, width);
            }
            return new Size(measuredWidth, measuredHeight);
        }

        #region Private functions
        /// <summary>
        /// Gravity with the Left bits (Start includes them) aligns normal, Right aligns opposite,
        /// and anything else, including centre gravity, is centred.
        /// </summary>
        private Layout.Alignment LayoutAlignment
        {
            get
            {
                if (textView.Gravity.HasFlag(GravityFlags.Left))
                {
                    return Layout.Alignment.AlignNormal;
                }
                else if (textView.Gravity.HasFlag(GravityFlags.Right))
                {
                    return Layout.Alignment.AlignOpposite;
                }
                return Layout.Alignment.AlignCenter;
            }
        }

        private int MaxLineCount
        {
            get
            {
                // A MaxLines of 0 or less is treated as no line limit.
                return textView.MaxLines <= 0 ? int.MaxValue : textView.MaxLines;
            }
        }

        /// <summary>
        /// Rebuilds TextLayout for the given text area, shortening the text around
        /// LineBreakPosition when it is too tall or has too many lines. Example with
        /// LineBreakPosition 20: "..." goes in at index 19, the character then at index 22
        /// (originally at 19) is deleted, and each loop pass deletes one more character just before
        /// the "...", at 18, then 17, until the layout fits or 19 passes have run. Text after the
        /// ellipsis is kept.
        /// </summary>
        private void AdjustTextToIncludeCustomEllipsis(int width, int height)
        {
            IEditable text;
            if (AttributedText != null)
            {
                text = AttributedText.ToNative();
            }
            else
            {
                // For plain text a new SpannableStringBuilder is filled, so the edits below do not
                // alter the view's Text.
                text = new SpannableStringBuilder();
                text.Append(textView.Text);
            }
            // Make sure the text itself will fit.
            TextLayout = CreateStaticLayout(text, width);

            // If it fits and the breaking point is before the text was cut, we can cut the text.
            if (text.Length() >= LineBreakPosition)
            {
                // Overflow means more lines than MaxLines allows or a layout taller than the text
                // area; an unspecified height was turned into int.MaxValue, so only the line count
                // applies there.
                if (TextLayout.Height > height || TextLayout.LineCount > MaxLineCount)
                {
                    // Add the ellipsis and remove the end.
                    text = text.Insert(LineBreakPosition - 1, "...");
                    var ellipsisSize = "...".Length;
                    {
                        // Deletes the single character that followed the insertion point; the
                        // ellipsis itself spans LineBreakPosition-1 to LineBreakPosition+1.
                        text = text.Delete(LineBreakPosition + ellipsisSize - 1, LineBreakPosition + ellipsisSize);
                    }

                    // Check if it still fits.
                    TextLayout.Dispose();
                    TextLayout = CreateStaticLayout(text, width);
                    // It does not fit anymore.
                    int i = 0;
                    // The counter stops deletions at index 0 even if the layout never fits; each
                    // pass disposes the previous layout before replacing it.
                    while ((TextLayout.Height > height || TextLayout.LineCount > MaxLineCount) && i < LineBreakPosition - 1)
                    {
                        i++;
                        text = text.Delete(LineBreakPosition - i - 1, LineBreakPosition - i);
                        // Check if it still fits.
                        TextLayout.Dispose();
                        TextLayout = CreateStaticLayout(text, width);
                    }
                }
            }
        }

        /// <summary>
        /// StaticLayout.Builder is used from API 23 (M) up and the constructor below that; both
        /// take the view's paint, alignment, line spacing and font padding. The builder takes
        /// spacing as (add, multiplier), the constructor as (multiplier, add).
        /// </summary>
        private StaticLayout CreateStaticLayout(IEditable text, int width)
        {
            var obtain = global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.M;
            if (obtain)
            {
                return StaticLayout.Builder.Obtain(text, 0, text.Length(), textView.Paint, width)
                .SetAlignment(LayoutAlignment)
                .SetLineSpacing(textView.LineSpacingExtra, textView.LineSpacingMultiplier)
                .SetIncludePad(textView.IncludeFontPadding)
                .Build();
            }
            else
            {
                return new StaticLayout(text, textView.Paint, width, LayoutAlignment, textView.LineSpacingMultiplier, textView.LineSpacingExtra, textView.IncludeFontPadding);
            }
        }
        #endregion
    }
}
