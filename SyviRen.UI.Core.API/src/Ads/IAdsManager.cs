/*
 * Tries an ad before continuing, handles noisy events, reports the preroll period.
 */
using System;

namespace SyviRen.UI.Core.API.Ads
{
	public interface IAdsManager
	{
		void HandleBecameNoisy();
		void TryPlayAdAndThen(Action afterAd);
		bool IsWithinPrerollAdsPeriod();
	}
}
