using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface.Implementor;
using View = global::Android.Views.View;

namespace Cyrodor.UI.Android.API.Property
{
    /// <summary>
    /// Sign in with Apple has no button on Android; the corner radius is only kept.
    /// </summary>
    public class AppleSignInImp : DisposablePropertyImp<View>, IAppleSignInPropertyImp
    {
        public float ButtonCornerRadius { get; set; }
    }
}
