/*
 * Draws a SeekBar as three stacked flat bars and an optional round scrubber. The full track uses
 * MaximumTrackPaint, the buffered part up to SecondaryProgress uses BufferTrackPaint, and the
 * played part up to Progress uses MinimumTrackPaint. The view registers itself as its own touch
 * listener to know whether a finger is down. The scrubber circle is drawn only while touching or
 * while ShowScrubber is true. The ShowScrubber and touch-state setters call Invalidate only when
 * the value changes, so OnDraw reruns with the new state. The colour setters swap the Paint
 * without invalidating.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using static Android.Views.View;
using Color = Android.Graphics.Color;

namespace Cyrodor.UI.Android.API.Component
{
    public class CyrodorSeekBar : SeekBar, IOnTouchListener
    {
        //-- Const
        #region Const

        const int LINE_THICKNESS = 5;
        const float RADIUS_RATIO = 1.5f;

        #endregion

        //- Var
        #region Var
        private bool isTouching;
        private bool showScrubber;

        #endregion

        //-- Attribute
        #region Attrbute
        public Color BufferTrackColor
        {
            get
            {
                return BufferTrackPaint.Color;
            }
            set
            {
                // Builds a new Paint instead of changing the existing one. The new colour shows on
                // the next OnDraw, since nothing here calls Invalidate.
                BufferTrackPaint = new Paint
                {
                    Color = value
                };
            }
        }

        public Color MaximumTrackColor
        {
            get
            {
                return MaximumTrackPaint.Color;
            }
            set
            {
                // This is the only track paint built with anti-aliasing on; the other two colour
                // setters build plain paints.
                MaximumTrackPaint = new Paint
                {
                    Color = value,
                    AntiAlias = true
                };
            }
        }

        public Color MinimumTrackColor
        {
            get
            {
                return MinimumTrackPaint.Color;
            }
            set
            {
                MinimumTrackPaint = new Paint
                {
                    Color = value
                };
            }
        }

        public bool ShowScrubber
        {
            get
            {
                return showScrubber;
            }
            set
            {
                // Invalidate runs only on a real change, so setting the same value again costs no
                // redraw.
                if (showScrubber != value)
                {
                    showScrubber = value;
                    Invalidate();
                }
            }
        }

        //Height of the bar (thickness of the line between the dots)
        public int BarHeight { get; set; } = 5;
        //Height/width of the thumb (scrubber)
        public int ScrubberSize { get; set; } = 7;


        // COLOR
        private Paint BufferTrackPaint { get; set; } = new Paint
        {
            Color = Color.Gray
        };
        private Paint MaximumTrackPaint { get; set; } = new Paint
        {
            Color = Color.White
        };
        private Paint MinimumTrackPaint { get; set; } = new Paint
        {
            Color = Color.Black
        };
        private bool IsTouching
        {
            get
            {
                return isTouching;
            }
            set
            {
                if (isTouching != value)
                {
                    isTouching = value;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Initialisation
        public CyrodorSeekBar(Context context) : base(context)
        {
            Init();
        }

        public CyrodorSeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public CyrodorSeekBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Init();
        }

        #endregion

        #region Interface IOnTouchListener
        /// <summary>
        /// Down and Move mark the bar as touched, and Up and Cancel clear it. Any other action
        /// leaves the state as it is.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                case MotionEventActions.Move:
                    IsTouching = true;
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    IsTouching = false;
                    break;
            }

            // Returning false leaves the event unconsumed, so the SeekBar's own touch handling
            // still moves the progress.
            return false;
        }

        #endregion

        #region Override function
        protected override void OnDraw(Canvas canvas)
        {
            float lineProgress = Progress;
            float lineMax = Max;
            var baseProgress = 0f;
            var bufferProgress = 0f;
            // Guards the divisions against a Max of 0. In that case both fractions stay 0 and only
            // the full track shows. With Max 100, Progress 30 and SecondaryProgress 60, the
            // fractions are 0.3 and 0.6.
            if (lineMax > 0)
            {
                bufferProgress = SecondaryProgress / lineMax;
                baseProgress = lineProgress / lineMax;
            }

            //Construct our two drawing areas. The thumb line (the space that the thumb and the track can draw in), 
            //and the thumb bounds (the area the thumb can draw in).
            var progressRect = new Rect
            {
                Bottom = Height / 2 + BarHeight / 2,
                Top = Height / 2 - BarHeight / 2,
                Right = Width - PaddingRight,
                Left = PaddingLeft
            };
            // Width of the progression
            var progressX = progressRect.Left + (int)((progressRect.Right - progressRect.Left) * baseProgress);
            // Offsets are truncated to whole pixels: a 200-pixel track at 0.3 puts progressX at
            // Left + 60. The bar's top and bottom above use integer halves, so a BarHeight of 5
            // spans 2 pixels on each side of the centre line.
            var bufferX = progressRect.Left + (int)((progressRect.Right - progressRect.Left) * bufferProgress);


            // Integer half of ScrubberSize, used both as the circle radius and as the inset of its
            // centre. A size of 7 gives 3.
            var thumbPos = ScrubberSize / 2;

            
            // The bars are drawn back to front, each starting at the left edge, so the buffer
            // covers the full track and the progress covers the buffer.
            canvas.DrawRect(new Rect()
            {
                Bottom = progressRect.Bottom,
                Top = progressRect.Top,
                Left = progressRect.Left,
                Right = progressRect.Right
            }, MaximumTrackPaint);

            // If SecondaryProgress is below Progress, the progress bar drawn next hides this bar
            // completely.
            canvas.DrawRect(new Rect()
            {
                Bottom = progressRect.Bottom,
                Top = progressRect.Top,
                Left = progressRect.Left,
                Right = bufferX
            }, BufferTrackPaint);


            canvas.DrawRect(new Rect()
            {
                Bottom = progressRect.Bottom, 
                Top = progressRect.Top,
                Left = progressRect.Left, 
                Right = progressX
            }, MinimumTrackPaint);

            if (IsTouching || ShowScrubber)
            {
                // The centre moves from the left padding over the width less one thumb so the circle
                // stays inside the track at 0 and at full. For example a width of 200, no padding,
                // size 7 and progress 0.5 give 193 × 0.5 + 3, which is 99.5.
                var scrubberX = progressRect.Left + (progressRect.Right - progressRect.Left - ScrubberSize) * baseProgress + thumbPos;
                // The centre height is the middle of the track rectangle, so the circle sits on
                // the bar whatever BarHeight is.
                canvas.DrawCircle(scrubberX,
                    progressRect.Top + progressRect.Height() / 2,
                    thumbPos,
                    MinimumTrackPaint);
            }
        }

        #endregion

        #region Private function
        private void Init()
        {
            // Every constructor calls this, so touch state is tracked however the view is created.
            SetOnTouchListener(this);
        }
        #endregion
    }
}
