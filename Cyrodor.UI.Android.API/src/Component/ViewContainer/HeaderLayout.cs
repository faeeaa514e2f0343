/*
 * Lays out a header whose left and right slots are made equally wide. When both containers are
 * set, OnMeasure measures each slot's native view without limits, writes the larger natural width
 * into both views' layout parameters, and then lets ConstraintLayout measure as usual. If either
 * container is missing, measuring is left entirely to the base class.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using AView = Android.Views.View;

namespace Cyrodor.UI.Android.API.Component.ViewContainer
{
    public class HeaderLayout : ConstraintLayout, IHeaderNativeElement
    {
        private IUIElement rightContainer;
        public IUIElement LeftContainer { get; set; }

        public IUIElement RightContainer
        {
            get => rightContainer;
            set
            {
                rightContainer = value;
                // The new value's native element must be a ViewGroup, because RightView is read
                // after the field is set. Each assignment adds another one-pixel-wide, full-height
                // view to it.
                RightView.AddView(new AView(Context) {Id = 2147483637}, new ViewGroup.LayoutParams(1, ViewGroup.LayoutParams.MatchParent));
            }
        }

        public HeaderLayout(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public HeaderLayout(Context context) : base(context)
        {
        }

        public HeaderLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HeaderLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            if (LeftContainer != null && RightContainer != null)
            {
                // we need to measure the containers ourself with unspecified so that each reports its natural
                // width, which allows us to then find the biggest one later on
                LeftView.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified),
                    MeasureSpec
                        .MakeMeasureSpec(0,
                            MeasureSpecMode.Unspecified));
                RightView.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified),
                    MeasureSpec
                        .MakeMeasureSpec(0,
                            MeasureSpecMode.Unspecified));

                // grab the biggest one from layouts, and set both widths to that
                int biggestMeasuredWidth = Math.Max(LeftView.MeasuredWidth, RightView.MeasuredWidth);

                // For example, left 40 and right 120 set both widths to 120. If both report 0, the
                // existing widths are kept.
                if (biggestMeasuredWidth != 0)
                {
                    LeftView.LayoutParameters.Width = biggestMeasuredWidth;
                    RightView.LayoutParameters.Width = biggestMeasuredWidth;
                }
            }

            // This runs last so that ConstraintLayout measures with the widths just written.
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        private AView LeftView => (AView) LeftContainer.NativeElement;
        /// <summary>
        /// The cast throws if the right native element is not a ViewGroup.
        /// </summary>
        private ViewGroup RightView => (ViewGroup) RightContainer.NativeElement;
    }
}
