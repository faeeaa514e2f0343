using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API.Utils;
using System;

namespace Cyrodor.UI.Android.API.Component
{
	/// <summary>
	/// Lays out children left to right and wraps them to a new line when the width runs out. Lines
	/// caps the line count, where 0 means no limit. Spacing values are in dp.
	/// </summary>
	public class CyrodorMultilineStackView : FrameLayout
    {
        #region Properties

		/// <summary>
		/// Height of the tallest child on the last measured line. OnMeasure uses it to add up the
		/// height of each line.
		/// </summary>
		int mHeight = 0;

        #endregion

        #region Initialisation

        public CyrodorMultilineStackView (Context context) : base(context)
        {

        }

        public CyrodorMultilineStackView (Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        #endregion

        #region Attribute

        public int InteritemSpacing { get; set; }

        public int Lines { get; set; }

        public int LineSpacing { get; set; }

        #endregion

        #region Override function

        protected override void OnLayout (bool changed, int l, int t, int r, int b)
        {
            // x is relative to the left padding, so it is compared with the inner width and offset
            // by PaddingLeft when placing.
            var width = r - l - PaddingRight - PaddingLeft;
            int x = 0;
            int y = PaddingTop;
            int lineHeight = 0;
            
            int NumberLines = 1;
            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                
                if (child.Visibility != ViewStates.Gone)
                {
                    var childw = child.MeasuredWidth;
                    var childh = child.MeasuredHeight;
                    
                    // The first child of a line always fits at x 0 even when wider than the line,
                    // so a child wider than the line still takes a line of its own.
                    if (x + childw > width) //We are on a new line
                    {
                        NumberLines += 1;
                        // Stops placing children once the cap is passed, which leaves later
                        // children at their last position. OnMeasure has already hidden them.
                        if (Lines != 0 && Lines < NumberLines) //If we dont have a infinit line, we return
                            return;
                        
                        x = 0;
                        y += lineHeight + GetPixels(LineSpacing);
                        lineHeight = 0;
                    }
                    
                    child.Layout(x + PaddingLeft, y, x + PaddingLeft + childw, y + childh);
                    lineHeight = Math.Max(lineHeight, childh);
                    
                    // Spacing is added after every child, including the last on a line, so the
                    // next test counts one trailing gap. For example a width of 100 with children
                    // 40 and 50 and a spacing of 20 gives 60 plus 50, which wraps.
                    x += childw + GetPixels(InteritemSpacing);
                }
            }
        }

        protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
        {
            var maxWidth = MeasureSpec.GetSize(widthMeasureSpec);
            var width = maxWidth - PaddingLeft - PaddingRight;
            var height = Math.Max(0, MeasureSpec.GetSize(heightMeasureSpec) - PaddingTop - PaddingBottom);
            var count = ChildCount;
            
            int lineWidth = 0;
            int totalHeight = 0; // Height which counts only the view before the current line
            int NumberLines = 1;
            mHeight = 0;
            
            for (var i = 0; i < count; i++)
            {
                //We are in the loop one more time, we need to :
                // - Measure the previous child view
                // - Check that the the additionning all the previous child before the current one are under the max width for a line
                // - If the total with of child in the line + previous child view are too big, we organize a new line in the stackview
                // - After that we get the maximum height of the child in the line, in order to know the maximum height
                // - Finally we calculate the line with by adding the previous childview width to the current Line width
    
                var child = GetChildAt(i);
                
                // Children hidden on an earlier pass are shown again so each measure starts fresh
                // and can reflow into fewer lines.
                if (child.Visibility == ViewStates.Invisible)
                    child.Visibility = ViewStates.Visible; // We disable the possibility that the view is invisible
                
                if (child.Visibility != ViewStates.Gone)
                {
                    // Each child is measured against the full width spec with no used width, so a
                    // child is never narrowed to fit the rest of the line.
                    MeasureChildWithMargins(child, widthMeasureSpec, 0, heightMeasureSpec, 0);
                    
                    var childw = child.MeasuredWidth;
                    
                    if (lineWidth + childw > width) // Need to go to a new line
                    {
                        NumberLines++;
                        if (Lines != 0 && Lines < NumberLines) // If we dont have a infinit line, we return
                        {
                        
                            //Hide ALL remaining child starting with the first one that didn't fit.
                            HideRemainingChildren(i);
                            break; //Break since we're just ignoring all views beyond this one.
                        }
                        
                        lineWidth = 0;
                        // totalHeight adds each completed line plus one line spacing; the current
                        // line's height stays in mHeight and is added at the end.
                        totalHeight += mHeight + GetPixels(LineSpacing);
                        mHeight = 0;
                    }
                    
                    // Keep track of the max height on the current line.
                    mHeight = Math.Max(mHeight, child.MeasuredHeight);
                    
                    // Add the width of the child to the current line.
                    lineWidth += childw + GetPixels(InteritemSpacing);
                }
            }
            
            //Figure out hull height.
            var hMode = MeasureSpec.GetMode(heightMeasureSpec);
            switch (hMode)
            {
                //For MeasureSpec.AT_MOST we need to make sure that the hull height doesn't exceed the max height.
                case MeasureSpecMode.AtMost:
                    // AtMost only shrinks to the content height and never grows past the parent's
                    // limit.
                    if (totalHeight + mHeight < height)
                    {
                        height = totalHeight + mHeight;
                    }
                    break;
                    //For MeasureSpec.EXACTLY we just want to use what the parent has given us. Any UNSPECIFIED uses the desired height.
                case MeasureSpecMode.Exactly:
                    break;
                default:
                    height = totalHeight + mHeight;
                    break;
            }
            
            //If the main hull has a height of zero it only needs to be 
            // concerned about padding.
            height += height > 0 || hMode == MeasureSpecMode.Exactly ? PaddingTop + PaddingBottom : 0;
            SetMeasuredDimension(maxWidth, height);
        }

        #endregion

        #region Private function

        private static int GetPixels(int dimension)
        {
            // Truncates rather than rounds, so spacing can be up to a pixel smaller than in the
            // other spacing math.
            return (int)AndroidUtils.ConvertDpToPixels(dimension);
        }

        private void HideRemainingChildren(int firstChildNotFittingIndex)
        {
            //Remove the rest of the childs that didnt fit.
            for (var i = firstChildNotFittingIndex; i < ChildCount; i++)
            {
                // Invisible rather than Gone, so OnMeasure's reset can tell hidden children apart
                // and show them again.
                GetChildAt(i).Visibility = ViewStates.Invisible;
            }
        }

        #endregion
    }
}
