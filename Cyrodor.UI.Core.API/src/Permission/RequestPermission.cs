/*
 * Checks and requests camera or microphone permission. The callback takes no arguments, so the
 * result has to be read afterwards through HasPermission.
 */
using System;

namespace Cyrodor.UI.Core.API.Permission
{
    public enum PermissionType
    {
        Camera,
        Microphone,
    }

    public interface IRequestPermission
    {
        void AskForPermission(PermissionType type, Action permissionCallbackAction);

        void Dispose();

        bool HasPermission(PermissionType type);
    }
}
