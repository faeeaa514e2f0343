/*
 * Builds a StoreAccount model from the answer; the Recurly account links are copied only when the
 * server sent a Recurly account.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetStoreAccount : ProtoParser<GetStoreAccountResponse>
	{
		protected override DataModel Parse(GetStoreAccountResponse response)
		{
			global::Communication.Galaxie.Model.StoreAccount account = new global::Communication.Galaxie.Model.StoreAccount();
			// store_account itself is read without a check, so it must be present; without a
			// Recurly account, Recurly stays unset.
			if (response.store_account.recurly_account != null)
			{
				GRecurlyAccount recurlyAccount = response.store_account.recurly_account;
				account.Recurly = new global::Communication.Galaxie.Model.StoreAccount.RecurlyAccount
				{
					EditAccountUrl = recurlyAccount.edit_account_url,
					EditBillingInfoUrl = recurlyAccount.edit_billing_info_url,
					ViewInvoicesUrl = recurlyAccount.view_invoices_url
				};
			}
			return account;
		}
	}
}
