/*
 * Pairs a Key string with a Text string for one contact-us category.
 */
namespace Communication.Galaxie.Model
{
    public class ContactUsCategory : DataModel
    {
        public string Key
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }
    }
}
