/*
 * Draws a list of ShapeLayer objects over whatever the base View draws, each with its own path and
 * converted paint. AddShape and ClearShapes only change the list. Neither calls Invalidate, so the
 * change shows only on the next draw.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;

namespace Cyrodor.UI.Android.API.Component
{
    public class ShapeView : View
    {
        #region Var

        private List<ShapeLayer> shapes = new List<ShapeLayer>();

        #endregion

        #region Constructor

        public ShapeView(Context context) : base(context)
        {
        }

        #endregion

        #region Override function

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                shapes?.Clear();
                // The list is null from here on, so the view must not be drawn or given shapes
                // after Dispose.
                shapes = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            // Shapes are drawn in insertion order, so later shapes paint over earlier ones.
            foreach (var shape in shapes)
            {
                // A native Path is built for each shape on every draw and disposed right after
                // drawing.
                var nativePath = new Path(shape.Path.ToNative());
                canvas.DrawPath(nativePath, shape.Paint.ToNative());
                nativePath.Dispose();
            }
        }

        #endregion

        #region Public function

        public void AddShape(ShapeLayer shape)
        {
            shapes.Add(shape);
        }

        public void ClearShapes()
        {
            shapes.Clear();
        }

        #endregion
    }
}
