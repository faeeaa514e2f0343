namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IUIForegroundWindowProperty for one native element.
    /// </summary>
    public interface IUIForegroundWindowPropertyImp : IUIForegroundWindowProperty, IPropertyImplementor
    {
    }
}
