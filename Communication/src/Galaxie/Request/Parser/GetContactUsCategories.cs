/*
 * Builds a ContactUsCategoryCollection from the response, turning every category into a model with
 * one shared category parser.
 */
using System.Collections.Generic;
using com.cyrodor.galaxie.api.proto;
using Communication.Galaxie.Model;
using DataModel = Communication.Galaxie.Model.DataModel;

namespace Communication.Galaxie.Request.Parser
{
	internal class GetContactUsCategories : ProtoParser<GetContactUsCategoriesResponse>
	{
		protected override DataModel Parse(GetContactUsCategoriesResponse response)
		{
			List<GContactUsCategory> categories = response.category;
			ContactUsCategoryCollection collection = new ContactUsCategoryCollection();
			ICollection<ContactUsCategory> children = collection.Categories;
			// The parser is the model-level ContactUsCategory type, so its full name is used to
			// keep it apart from the model class of the same name.
			Communication.Galaxie.Model.Parser.ContactUsCategory parser = new Communication.Galaxie.Model.Parser.ContactUsCategory();
			// Categories keep response order; an empty list gives an empty collection.
			foreach (GContactUsCategory category in categories)
			{
				children.Add(parser.Parse(category));
			}
			return collection;
		}
	}
}
