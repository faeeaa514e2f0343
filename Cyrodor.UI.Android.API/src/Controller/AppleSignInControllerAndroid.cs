using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Controller;

namespace Cyrodor.UI.Android.API.Controller
{
    /// <summary>
    /// Sign in with Apple has no native flow on Android: it is not offered and gives no code.
    /// </summary>
    public class AppleSignInControllerAndroid : IAppleSignInController
    {
        public bool IsCompatible => false;

        public Task<string> TryGetAuthorizationCode()
        {
            return Task.FromResult<string>(null);
        }
    }
}
