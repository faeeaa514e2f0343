namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IEditTextStyle for one element.
    /// </summary>
    public interface IEditTextStyleImplementor : ITextStyleImplementor, IEditTextStyle
    {
    }
}
