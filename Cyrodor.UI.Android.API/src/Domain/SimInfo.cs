using Android.Telephony;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Android.API.Domain
{
    /// <summary>
    /// The carrier of the SIM card, empty without one.
    /// </summary>
    public class SimInfo : ISimInfo
    {
        private readonly AndroidApplicationContext context;

        public SimInfo(AndroidApplicationContext context)
        {
            this.context = context;
        }

        public string SimCarrier =>
            (context.Application.GetSystemService(global::Android.Content.Context.TelephonyService) as TelephonyManager)?.SimOperatorName ?? string.Empty;
    }
}
