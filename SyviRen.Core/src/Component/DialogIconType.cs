/*
 * Names the icon kinds a dialog can show, such as errors and success.
 */
using SyviRen.Core.Component;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.Core.Component
{
	public enum DialogIconType
	{
		Upgrade,
		Error,
		CreateAccount,
		LoginError,
		ClearList,
		Success,
		NetworkError,
		PurchaseCompleted
	}
}
