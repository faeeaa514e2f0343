using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// List result container.
	/// </summary>
	public interface IListResultContainer : IUIElementContainer
    {
		/// <summary>
		/// Gets the status message.
		/// </summary>
		/// <value>The status message.</value>
		ITextElement EmptyMessage { get; }

		/// <summary>
		/// Gets the result list.
		/// </summary>
		/// <value>The model list.</value>
		IListElement ResultList { get; }
    }
}
