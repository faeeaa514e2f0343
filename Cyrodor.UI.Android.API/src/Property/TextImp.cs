using System;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Text of a TextView; TextWidth is the width the text takes, in dp.
    /// </summary>
    public class TextImp : DisposablePropertyImp<TextView>, ITextPropertyImp
    {
        public string Text
        {
            get => NativeView.Text;
            set => NativeView.Text = value;
        }

        public int TextWidth => (int) Math.Round(NativeView.Paint.MeasureText(NativeView.Text).ConvertPixelsToDp());
    }
}
