namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IButtonStyle for one element.
    /// </summary>
    public interface IButtonStyleImplementor : ITextStyleImplementor, IButtonStyle
    {
    }
}
