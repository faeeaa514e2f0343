/*
 * Wraps contact-us categories in a list the constructor creates empty, so Categories starts
 * non-null and outside code can add items but not replace it.
 */
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class ContactUsCategoryCollection : DataModel
    {
        public ContactUsCategoryCollection()
        {
            Categories = new List<ContactUsCategory>();
        }

        public ICollection<ContactUsCategory> Categories
        {
            get;
            private set;
        }
    }
}
