/*
 * Ignores the contact-us answer body and always returns one shared empty model, after the base
 * class has deserialized and logged it.
 */
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class ContactUs : ProtoParser<ContactUsResponse>
	{
		private static readonly DataModel EMPTY_MODEL = new DataModel();

		protected override DataModel Parse(ContactUsResponse response)
		{
			return EMPTY_MODEL;
		}
	}
}
