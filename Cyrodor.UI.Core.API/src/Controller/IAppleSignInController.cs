/*
 * Reports whether Apple sign-in is usable, and asynchronously tries to obtain an authorization
 * code as a string.
 */
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Controller
{
    public interface IAppleSignInController
    {
        bool IsCompatible { get; }
        Task<string> TryGetAuthorizationCode();
    }
}
