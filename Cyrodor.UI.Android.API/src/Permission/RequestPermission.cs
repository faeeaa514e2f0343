/*
 * Grants camera or microphone access through the activity held by the activity service. A request
 * that is not yet granted registers OnPermissionsResult with that activity when it implements
 * IRegisterPermissionResponse, queues the callback and asks the platform. The result handler then
 * runs every queued callback only if all results are granted, and drops them otherwise.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Permission;
using AndroidPermission = global::Android.Content.PM.Permission;

namespace Cyrodor.UI.Android.API.Permission
{
    /// <summary>
    /// Checks and asks for runtime permissions through the current activity; the callback runs
    /// once the permission is granted (at once when it already is).
    /// </summary>
    public class RequestPermission : IRequestPermission
    {
        private const int REQUEST_CODE = 4201;
        private readonly IActivityService activityService;
        private readonly List<Action> pendingCallbacks = new List<Action>();
        private IRegisterPermissionResponse registeredActivity;

        public RequestPermission(IActivityService activityService)
        {
            this.activityService = activityService;
        }

        public void AskForPermission(PermissionType type, Action permissionCallbackAction)
        {
            if (HasPermission(type))
            {
                permissionCallbackAction?.Invoke();
                return;
            }
            var activity = activityService.Activity;
            // Registration moves only when the activity changes, so repeated requests on one
            // activity add one handler; the previous activity is unregistered first.
            if (activity is IRegisterPermissionResponse response && registeredActivity != response)
            {
                registeredActivity?.UnregisterOnPermissionsResultAction(OnPermissionsResult);
                registeredActivity = response;
                response.RegisterOnPermissionsResultAction(OnPermissionsResult);
            }
            if (permissionCallbackAction != null)
            {
                // Callbacks queue up, so several requests made before a result share that one
                // result.
                pendingCallbacks.Add(permissionCallbackAction);
            }
            activity.RequestPermissions(new[] { ToNative(type) }, REQUEST_CODE);
        }

        public bool HasPermission(PermissionType type)
        {
            // With no activity the comparison is against null, so this yields false.
            return activityService.Activity?.CheckSelfPermission(ToNative(type)) == AndroidPermission.Granted;
        }

        public void Dispose()
        {
            registeredActivity?.UnregisterOnPermissionsResultAction(OnPermissionsResult);
            registeredActivity = null;
            pendingCallbacks.Clear();
        }

        private bool OnPermissionsResult(int requestCode, string[] permissions, AndroidPermission[] grantResults)
        {
            if (requestCode != REQUEST_CODE)
            {
                return false;
            }
            // Copied and cleared before running, so a callback that asks again queues into an
            // empty list. Example: two queued callbacks and one denied result drop both; an empty
            // result array drops them too.
            var callbacks = pendingCallbacks.ToArray();
            pendingCallbacks.Clear();
            if (grantResults.Length > 0 && Array.TrueForAll(grantResults, r => r == AndroidPermission.Granted))
            {
                foreach (var callback in callbacks)
                {
                    callback();
                }
            }
            return true;
        }

        private static string ToNative(PermissionType type)
        {
            // Any type other than Camera maps to RECORD_AUDIO.
            return type == PermissionType.Camera ? "android.permission.CAMERA" : "android.permission.RECORD_AUDIO";
        }
    }
}
