/*
 * Shows a short message over a song image: the view slides up from below, pauses, slides out
 * above, then reports completion. The constructor lays the text out centred and offsets the view
 * down by the image height. StartAnimation moves it to 0 over 350 ms with deceleration. Its end
 * handler waits 1000 ms and moves the view to minus the height with acceleration, and the final
 * end handler invokes IsDoneAnimating.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Android.API.Animator;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Android.API.Utils;
using ViewAnimation = Android.Views.Animations;
using Rect = Android.Graphics.Rect;
using Paint = Android.Graphics.Paint;
using TextLayout = Android.Text.Layout;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.Android.Component
{
    public sealed class SectionSongToastAndroid : View
    {
        /// <summary>
        /// Called once the slide-out ends; the owner uses it to remove and dispose the toast.
        /// </summary>
        public Action IsDoneAnimating;

        private const int ANIM_MOVING_DURATION = 350;
        private const int ANIM_PAUSE_DURATION = 1000;

        private readonly Paint backgroundPaint;
        private readonly StaticLayout layout;
        /// <summary>
        /// 16 dp on each side, converted to pixels and subtracted from the text width.
        /// </summary>
        private readonly float textSidePadding = AndroidUtils.ConvertDpToPixels(16);
        private Cyrodor.UI.Core.API.Structure.Rectangle rect;

        public SectionSongToastAndroid(Context context, string toastText, Cyrodor.UI.Core.API.Structure.Rectangle rectangle) :
            base(context)
        {
            // Font size 16 is scaled by display density to pixels.
            var textFont = Fonts.BLACK.WithSize(16);
            ISwimlaneColors colors = SwimlaneColors.GetInstance();
            var textPaint = new TextPaint
            {
                Color = colors.ToastText.ToNative(),
                AntiAlias = true,
                TextSize = textFont.FontSize * Resources.System.DisplayMetrics.Density,
                Density = Resources.System.DisplayMetrics.Density
            };
            textPaint.SetTypeface(textFont.ToNative());

            rect = rectangle;
            backgroundPaint = new Paint { Color = colors.ToastBackground.ToNative() };
            // Text wraps within the rectangle width minus both side paddings, and each line is
            // centred.
            layout = new StaticLayout(toastText, textPaint, (int)(rect.Width - textSidePadding * 2), TextLayout.Alignment.AlignCenter, 1, 0, false);

            // Starting one image height down means the first animation slides the toast up into
            // view.
            Y = rect.Height;
        }

        public override void Draw(Canvas canvas)
        {
            canvas.DrawRect(new Rect((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height),
                backgroundPaint);

            var textX = rect.Left + textSidePadding;
            // Centred vertically: a height of 280 and a text height of 40 give 120.
            var textY = rect.Height / 2 - layout.Height / 2f;
            canvas.Translate(textX, textY);
            layout.Draw(canvas);
            canvas.Translate(-textX, -textY);
        }

        public void StartAnimation()
        {
            var viewAnimator = Animate();
            viewAnimator.SetDuration(ANIM_MOVING_DURATION);
            // TranslationY 0 brings the view back to its laid-out top.
            viewAnimator.TranslationY(0);
            viewAnimator.SetInterpolator(new DecelerateInterpolator());
            viewAnimator.SetListener(new AnimatorListener { OnAnimationEndAction = OnFirstAnimEnd });
            viewAnimator.Start();
        }

        private void OnFirstAnimEnd(bool obj)
        {
            var viewAnimator = Animate();
            viewAnimator.SetDuration(ANIM_MOVING_DURATION);
            // The start delay creates the pause, about 1.7 s in total from start to
            // IsDoneAnimating.
            viewAnimator.SetStartDelay(ANIM_PAUSE_DURATION);
            // Ends one full height above the top, outside the clipped image area.
            viewAnimator.TranslationY(-rect.Height);
            viewAnimator.SetInterpolator(new AccelerateInterpolator());
            viewAnimator.SetListener(new AnimatorListener { OnAnimationEndAction = OnSecondAnimEnd });
            viewAnimator.Start();
        }

        private void OnSecondAnimEnd(bool obj)
        {
            IsDoneAnimating?.Invoke();
        }
    }
}
