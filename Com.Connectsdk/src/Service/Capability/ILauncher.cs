/*
 * Adds the launcher capability-level property to the partial ILauncher interface.
 */
using Java.Lang;

namespace Com.Connectsdk.Service.Capability
{
    public partial interface ILauncher
    {
        CapabilityMethodsCapabilityPriorityLevel LauncherCapabilityLevel { get; }
    }
}
