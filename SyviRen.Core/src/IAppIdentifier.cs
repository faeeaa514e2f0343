namespace SyviRen.Core
{
	/// <summary>
	/// Interface to get the app identifier, that prevents the class from using
	/// the android context.
	/// </summary>
	public interface IAppIdentifier
	{
		/// <summary>
		/// Gets the bundle identifier. On ios, the bundle identifier is the same as the 
		/// package name on android.
		/// </summary>
		/// <value>The bundle identifier.</value>
		string BundleIdentifier { get; }

		/// <summary>
		/// Gets the bundle identifier. On ios, the bundle identifier is the same as the 
		/// package name on android.
		/// </summary>
		/// <returns>Package name</returns>
		string GetAppIdentifier ();
	}
}
