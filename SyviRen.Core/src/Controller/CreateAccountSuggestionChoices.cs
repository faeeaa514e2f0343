/*
 * Three-way choice on the account suggestion, including None for neither option.
 */
namespace SyviRen.Core.Controller
{
	public enum CreateAccountSuggestionChoices
	{
		None,
		CreateAccount,
		DontCreateAccount
	}
}
