using System;
using SyviRen.Core.Constants;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Limited feature popup.
	/// </summary>
	public interface ILimitedFeaturePopup
	{
		/// <summary>
		/// Shows the paid feature popup.
		/// </summary>
		/// <param name="type">Type.</param>
		void ShowPaidFeaturePopup (LimitedPaidFeatureType type, Action onSubscriptionClickAction = null);
	}
}
