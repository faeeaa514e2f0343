using SyviRen.Core.Component;
using Cyrodor.UI.Widget;
using Cyrodor.UI.Property.Interface;

namespace SyviRen.Core.Component
{
	/// <summary>
	/// Icon shown in a dialog box, picked to match what the dialog reports.
	/// </summary>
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
