using System;

namespace SyviRen.Core.Ads
{
	/// <summary>
	/// Ads consent manager.
	/// </summary>
	public interface IAdsConsentManager : IDisposable
	{
		/// <summary>
		/// Initialize the specified initializeAction.
		/// </summary>
		/// <param name="initializeAction">Initialize action.</param>
		void Initialize (Action initializeAction);

		/// <summary>
		/// Shows the consent form.
		/// </summary>
		void ShowConsentForm ();

		/// <summary>
		/// Gets a value indicating whether this CanChangeConsent.
		/// </summary>
		/// <value><c>true</c> if can change consent; otherwise, <c>false</c>.</value>
		bool CanChangeConsent { get; }
	}
}
