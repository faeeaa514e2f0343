/*
 * Shows a popup for a limited paid feature, with a subscribe callback.
 */
using System;

namespace SyviRen.UI.Core.API.Component
{
    public interface ILimitedFeaturePopup
    {
       void ShowPaidFeaturePopup(LimitedPaidFeatureType type, Action onSubscriptionClickAction);
    }
}
