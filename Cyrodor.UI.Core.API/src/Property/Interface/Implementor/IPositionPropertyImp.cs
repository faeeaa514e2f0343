namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IPositionProperty for one native element.
    /// </summary>
    public interface IPositionPropertyImp : IPositionProperty, IPropertyImplementor
    {
    }
}
