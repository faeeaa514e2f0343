using System;
using Cyrodor.UI.Core.API.Structure;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Section song property.
	/// </summary>
	public interface ISectionSongProperty : ISectionImageProperty
    {
		/// <summary>
		/// Gets the anchor subset.
		/// </summary>
		/// <value>The anchor subset.</value>
		Rectangle AnchorSubset { get; }

		/// <summary>
		/// Gets or sets the name of the song.
		/// </summary>
		/// <value>The name of the song.</value>
		string Name { get; set; }

		/// <summary>
		/// Gets or sets the name action.
		/// </summary>
		/// <value>The name action.</value>
		Action NameAction { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the option image is visible.
		/// </summary>
		/// <value><c>true</c> if options image is visible; otherwise, <c>false</c>.</value>
		bool OptionsImageIsVisible { get; set; }

		/// <summary>
		/// Gets or sets the type of the song.
		/// </summary>
		/// <value>The type of the song.</value>
		string SongTypeImage { get; set; }

		/// <summary>
		/// Gets or sets the name of the artist.
		/// </summary>
		/// <value>The name of the artist.</value>
		string SubName { get; set; }

		/// <summary>
		/// Start the Toast animation.
		/// </summary>
		/// <param name="songQueuedFeedback">Song queued feedback.</param>
		void StartToastAnimation (string songQueuedFeedback);
    }
}
