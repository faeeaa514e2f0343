/*
 * Registers the payment services in a dependency container once. The first Setup call registers
 * PaymentManager as the singleton IPaymentManager and BillingManager as a singleton, and later
 * calls do nothing.
 */
using Cyrodor.UI.Core.API.Service;

namespace BeldeFen
{
    public static class PaymentFactory
    {
        static bool _initialized;

        public static void Setup(IContainer container)
        {
            if (!_initialized)
            {
                _initialized = true;
                PlatformSetup(container);
            }
        }

        private static void PlatformSetup(IContainer container)
        {
            container.Register<IPaymentManager, PaymentManager>(Scope.Singleton);
            container.Register<BillingManager>(Scope.Singleton);
        }
    }
}
