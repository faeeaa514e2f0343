using Cyrodor.UI.Android.API.Component;
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Sets styled text on a TextView as a spannable; an SCTextView also keeps it for its custom
    /// ellipsis.
    /// </summary>
    public class AttributedTextImp : DisposablePropertyImp<TextView>, IAttributedTextPropertyImp
    {
        public AttributedText AttributedText
        {
            set
            {
                if (NativeView is SCTextView textView)
                {
                    textView.AttributedText = value;
                }
                NativeView.TextFormatted = value?.ToNative();
            }
        }
    }
}
