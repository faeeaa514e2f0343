namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IShapeProperty for one native element.
    /// </summary>
    public interface IShapePropertyImp : IShapeProperty, IPropertyImplementor
    {
    }
}
