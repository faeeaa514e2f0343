using Communication.Galaxie.Model;

namespace SyviRen.Core
{
	/// <summary>
	/// This interface class is for aggregating all functionalities related
	/// to rating
	/// Some examples:
	/// 	Aggregate the number of successful completion of songs.
	/// 	Launching requests on the rating page periodically(i.e. must be know by songs)
	/// </summary>
	public interface IAppRatingManager
	{
		/// <summary>
		/// Adds the sender action.
		/// Some of the interface functions below are used to tell
		/// the rating manager that it's time to launch some events.
		/// However, we need to know which object launched the action.
		/// This method is used in each interface that requires to be checked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		void AddSenderAction (AppRatingManager.Sender sender);

		/// <summary>
		/// This function calculates an incremental time that the kraokee app have been
		/// played successfully.
		/// </summary>
		void AddTime ();

		/// <summary>
		/// Set wether or not the user is on the player tab
		/// </summary>
		bool IsInPlayerTab { get; set; }

		/// <summary>
		/// Tells the app that it just started.
		/// </summary>
		void AppLaunched ();

		/// <summary>
		/// Notifies that the end of a song has been reached successfully.
		/// </summary>
		void OnSongCompleted ();

		/// <summary>
		/// Handle queue size
		/// </summary>
		/// <param name="queueSize">The int of queue size</param>
		void QueueHandler (int queueSize);

		/// <summary>
		/// Sets the song start.
		/// </summary>
		/// <returns>The song start.</returns>
		/// <param name="song">Song.</param>
		void SetSongStart (KaraokeSong song);
	}
}
