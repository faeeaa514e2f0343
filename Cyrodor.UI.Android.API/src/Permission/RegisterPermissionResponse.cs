/*
 * Lets callers register and unregister handlers for permission request results. Each handler
 * receives the request code, the requested permissions and the grant result for each, and returns
 * a Boolean.
 */
using Android.Content.PM;
using Android.Runtime;
using Cyrodor.UI.Core.API.Service;

namespace Cyrodor.UI.Android.API.Permission
{
    public interface IRegisterPermissionResponse
    {
        void RegisterOnPermissionsResultAction(OnViewRequestPermissionsResult aAction);

        void UnregisterOnPermissionsResultAction(OnViewRequestPermissionsResult aAction);
    }

    public delegate bool OnViewRequestPermissionsResult(
        int requestCode,
        string[] permissions,
        [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults);
}
