namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IListProperty for one native element.
    /// </summary>
    public interface IListPropertyImp : IListProperty, IPropertyImplementor
    {
    }
}
