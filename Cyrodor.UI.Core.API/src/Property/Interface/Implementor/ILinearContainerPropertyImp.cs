namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of ILinearContainerProperty for one native element.
    /// </summary>
    public interface ILinearContainerPropertyImp : ILinearContainerProperty, IPropertyImplementor
    {
    }
}
