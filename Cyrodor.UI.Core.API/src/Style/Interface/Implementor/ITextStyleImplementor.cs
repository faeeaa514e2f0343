namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of ITextStyle for one element.
    /// </summary>
    public interface ITextStyleImplementor : IUIElementStyleImplementor, ITextStyle
    {
    }
}
