/*
 * Holds the single URL string of the user preference center.
 */
namespace Communication.Galaxie.Model
{
    public class UserPreferenceCenterData : DataModel
    {
        public string Url
        {
            get;
            set;
        }
    }
}
