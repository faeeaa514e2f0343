/*
 * Declares an alert display that takes an Error and returns a bool, plus a show-all switch.
 */
using Communication.Galaxie.Model;

namespace SyviRen.Core.Errors
{
    public interface IAlertMessage
    {
        bool DisplayAllAlertMessage { get; set; }

        bool Display(Error error);
    }
}
