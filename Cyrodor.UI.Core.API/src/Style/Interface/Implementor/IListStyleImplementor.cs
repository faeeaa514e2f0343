namespace Cyrodor.UI.Core.API.Style.Interface.Implementor
{
    /// <summary>
    /// Platform side of IListStyle for one element.
    /// </summary>
    public interface IListStyleImplementor : IUIElementStyleImplementor, IListStyle
    {
    }
}
