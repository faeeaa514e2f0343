/*
 * A settable enabled flag, shared by UI elements and toggles.
 */
namespace Cyrodor.UI.Core.API.UIElement
{
    public interface IEnabled
    {
        bool Enabled { get; set; }
    }
}
