namespace SyviRen.Core.Component
{
	/// <summary>
	/// Section title property.
	/// </summary>
	public interface ISectionTitleProperty
	{
		/// <summary>
		/// Gets or sets the show more.
		/// </summary>
		/// <value>The show more.</value>
		bool ShowViewMore { get; set; }

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <returns>The title.</returns>
		/// <param name="value">Value.</param>
		string Title { get; set; }

		/// <summary>
		/// Gets or sets the view more.
		/// </summary>
		/// <value>The view more.</value>
		string ViewMore { get; set; }
	}
}
