namespace Cyrodor.UI.Core.API.UIElement.Container
{
    /// <summary>
    /// Platform side of the main window: holds the native window and its layer views.
    /// </summary>
    public interface IUIMainWindowImp : IUIMainWindow
    {
    }
}
