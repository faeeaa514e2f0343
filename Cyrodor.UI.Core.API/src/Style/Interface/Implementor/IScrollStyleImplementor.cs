namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IScrollStyle for one element.
    /// </summary>
    public interface IScrollStyleImplementor : IUIElementStyleImplementor, IScrollStyle
    {
    }
}
