namespace Cyrodor.UI.Core.API.Style.Interface
{
    /// <summary>
    /// Styling shared by every element.
    /// </summary>
    public interface IUIElementStyle
    {
    }
}
