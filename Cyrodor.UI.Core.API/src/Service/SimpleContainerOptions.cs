/*
 * Plain option flags for a simple container; this class attaches no behaviour to them.
 */
namespace Cyrodor.UI.Core.API.Service
{
    public class SimpleContainerOptions
    {
        public bool AllowVerify { get; set; }
        public bool AllowOverriding { get; set; }

        public bool ResolveUnregisteredConcreteTypes { get; set; }

        public bool EnableAutoVerification { get; set; }
    }
}
