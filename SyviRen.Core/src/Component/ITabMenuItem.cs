using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Tab menu item.
	/// </summary>
	public interface ITabMenuItem : IUIElementContainer
    {
		/// <summary>
		/// Creates the view.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="icon">Icon.</param>
		/// <param name="iconPressed">Icon pressed.</param>
		void CreateView (string title, string icon, string iconPressed);

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:SyviRen.Core.Component.ITabMenuItem"/> is
		/// selected.
		/// </summary>
		/// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
		bool Selected { get; set; }

		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		ITextElement Title { get; }
    }
}
