namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IVisibilityProperty for one native element.
    /// </summary>
    public interface IVisibilityPropertyImp : IVisibilityProperty, IPropertyImplementor
    {
    }
}
