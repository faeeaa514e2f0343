namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of ICollectionProperty for one native element.
    /// </summary>
    public interface ICollectionPropertyImp : ICollectionProperty, IPropertyImplementor
    {
    }
}
