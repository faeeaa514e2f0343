namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IContainerProperty for one native element.
    /// </summary>
    public interface IContainerPropertyImp : IContainerProperty, IPropertyImplementor
    {
    }
}
