namespace SyviRen.Core.Constants
{
	/// <summary>
	/// Limited paid feature type.
	/// </summary>
	public enum LimitedPaidFeatureType
	{
		/// <summary>
		/// Paid features that open the limited feature popup for users without access.
		/// </summary>
		LeadVocals,
		VideoBackground,
		MyPreferences
	}
}
