/*
 * Declares the three outcomes that a share operation reports back.
 */
namespace SyviRen.UI.Core.API.Facebook
{
    using Communication.Galaxie.Model;

    public interface IShareCallback
    {
        void OnCancel();

        void OnError(Error error);

        void OnSuccess();
    }
}
