/*
 * Holds one string of content data as a data model.
 */
namespace Communication.Galaxie.Model
{
    public class Content : DataModel
    {
        public string Data
        {
            get;
            set;
        }
    }
}
