namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IAccessibilityProperty for one native element.
    /// </summary>
    public interface IAccessibilityPropertyImp : IAccessibilityProperty, IPropertyImplementor
    {
    }
}
