/*
 * Pairs the account action string with the Session of a Facebook guest upgrade answer.
 */
namespace Communication.Galaxie.Model
{
    public class GuestUpgradeFacebookAnswer : DataModel
    {
        public string AccountAction
        {
            get;
            set;
        }

        public Session Session
        {
            get;
            set;
        }
    }
}
