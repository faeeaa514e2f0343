/*
 * Home screen whose content is a single collection element.
 */
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.UI.Core.API.Controller
{
	public interface IHomeView : IViewHolder
	{
		ICollectionElement CollectionElement { get; }
	}
}
