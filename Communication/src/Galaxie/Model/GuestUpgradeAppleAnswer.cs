/*
 * Pairs the account action string with the Session of an Apple guest upgrade answer.
 */
namespace Communication.Galaxie.Model
{
    public class GuestUpgradeAppleAnswer : DataModel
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
