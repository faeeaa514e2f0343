/*
 * Turns a serialized GetStoreAccountResponse stream into a StoreAccount model. When the response
 * carries a Recurly account, the model also gets its three account URLs; otherwise the model is
 * returned without them.
 */
using System.IO;
using SyviRen.Communication.API.Model;
using com.cyrodor.galaxie.api.proto;
using SyviRen.Communication.Implementation.Request.Translate.Model;

namespace SyviRen.Communication.Implementation.Request.Parser
{
    internal class GetStoreAccount : IParser
    {
        public DataModel Parse(Stream serializedProto)
        {
            StoreAccount model = new StoreAccount();

            // The whole stream is deserialized with protobuf-net before any field is read.
            com.cyrodor.galaxie.api.proto.GetStoreAccountResponse dto = ProtoBuf.Serializer.Deserialize<GetStoreAccountResponse>(serializedProto);
            // With no Recurly account, model.Recurly is left as the new StoreAccount set it.
            if(dto.store_account.recurly_account != null)
            {
                GRecurlyAccount dtoReculy = dto.store_account.recurly_account;
                // The three URLs are copied as they are, with no check for empty values.
                model.Recurly = new StoreAccount.RecurlyAccount
                {
                    EditAccountUrl = dtoReculy.edit_account_url,
                    EditBillingInfoUrl = dtoReculy.edit_billing_info_url,
                    ViewInvoicesUrl = dtoReculy.view_invoices_url
                };
            }
            return model;
        }
    }
}
