/*
 * Registers the Android payment manager and billing manager in the container once; later calls
 * return at once because of the static flag.
 */
using BeldeFen.Android.API;
using BeldeFen.Android.Implementation;
using BeldeFen.Core;
using Cyrodor.UI.Core.API.Service;

namespace BeldeFen.Android
{
    public static class PaymentFactorySetup
    {
        private static bool _initialized = false;

        public static void Setup(IContainer container)
        {
            if (_initialized)
                return;
            _initialized = true;

            container.Register<IPaymentManager, PaymentManager>(Scope.Instance);
            container.Register<BillingManager>(Scope.Instance);
        }
    }
}
