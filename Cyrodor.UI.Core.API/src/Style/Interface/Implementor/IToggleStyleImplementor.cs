namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IToggleStyle for one element.
    /// </summary>
    public interface IToggleStyleImplementor : IUIElementStyleImplementor, IToggleStyle
    {
    }
}
