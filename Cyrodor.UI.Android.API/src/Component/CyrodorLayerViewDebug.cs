/*
 * Times the draw, layout and measure passes of CyrodorLayerView and writes each elapsed time in
 * milliseconds to the console, but only while Name is non-empty. With a null or empty Name, each
 * override just calls the base method and returns. All three overrides restart and stop one shared
 * Stopwatch around their base call, so a reading is only correct while the passes don't overlap.
 */
using System;
using System.Diagnostics;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Cyrodor.UI.Android.API.Animator;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Android.API.Component;

/// <summary>
/// Logs draw, layout and measure times to the console, but only when Name is set; otherwise it
/// behaves like CyrodorLayerView.
/// </summary>
public class CyrodorLayerViewDebug : CyrodorLayerView, IContainerDebugName
{
    #region Var
    /// <summary>
    /// Shared by the three overrides. Restart zeroes it before each timed pass, so no reading
    /// carries time over from an earlier pass.
    /// </summary>
    private readonly Stopwatch stopwatch = new Stopwatch();

    #endregion

    #region Init
    public CyrodorLayerViewDebug (Context context) : base(context)
    {

    }

    public CyrodorLayerViewDebug (Context context, IAttributeSet attrs) : base(context, attrs)
    {

    }

    public CyrodorLayerViewDebug (Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {

    }

    #endregion

    #region IContainerDebugName implementation

    /// <summary>
    /// Null or empty turns logging off. Any other value turns it on and also labels each log line.
    /// </summary>
    public string Name {get; set;}
    #endregion

    #region Override function
    protected override void OnDraw(Canvas canvas)
    {
        if (string.IsNullOrEmpty(Name))
        {
            base.OnDraw(canvas);
            return;
        }
        stopwatch.Restart();

        base.OnDraw(canvas);

        stopwatch.Stop();
        // ElapsedMilliseconds is whole milliseconds, so a pass under 1 ms logs 0.
        System.Console.WriteLine ($"OnDraw {Name}: {stopwatch.ElapsedMilliseconds}");
    }

    protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
    {
        if (string.IsNullOrEmpty(Name))
        {
            base.OnLayout(changed, left, top, right, bottom);
            return;
        }
        stopwatch.Restart();

        base.OnLayout(changed, left, top, right, bottom);
        stopwatch.Stop();
        System.Console.WriteLine ($"OnLayout {Name}: {changed} l:{left} t:{top} r:{right} b:{bottom}, time:{stopwatch.ElapsedMilliseconds}");
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
        if (string.IsNullOrEmpty(Name))
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
            return;
        }
        // The sizes are read from the specs the parent passed in, so the log shows the space
        // offered, not the size this view ends up measuring.
        var a = MeasureSpec.GetSize(widthMeasureSpec);
        var b = MeasureSpec.GetSize(heightMeasureSpec);
        stopwatch.Restart();

        base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
        stopwatch.Stop();

        System.Console.WriteLine ($"OnMeasure {Name} -Time:{stopwatch.ElapsedMilliseconds} -size {a}x{b} -mode W:{MeasureSpec.GetMode(widthMeasureSpec)} h:{MeasureSpec.GetMode (heightMeasureSpec)}");
    }

    #endregion
}
