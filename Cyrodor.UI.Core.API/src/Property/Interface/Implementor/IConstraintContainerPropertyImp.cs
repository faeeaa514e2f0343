namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IConstraintContainerProperty for one native element.
    /// </summary>
    public interface IConstraintContainerPropertyImp : IConstraintContainerProperty, IPropertyImplementor
    {
    }
}
