namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IImageButtonStyle for one element.
    /// </summary>
    public interface IImageButtonStyleImplementor : IUIElementStyleImplementor, IImageButtonStyle
    {
    }
}
