/*
 * Wraps a list of contact-us categories that starts empty and, with a private setter, cannot be
 * replaced from outside.
 */
using System.Collections.Generic;

namespace SyviRen.Communication.API.Model
{
	public class ContactUsCategoryCollection : DataModel
	{
		public ContactUsCategoryCollection()
		{
			Categories = new List<ContactUsCategory> ();
		}

		public ICollection<ContactUsCategory> Categories{get; private set;} 
	}
}
