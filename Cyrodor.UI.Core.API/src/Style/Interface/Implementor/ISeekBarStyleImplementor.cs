namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of ISeekBarStyle for one element.
    /// </summary>
    public interface ISeekBarStyleImplementor : IUIElementStyleImplementor, ISeekBarStyle
    {
    }
}
