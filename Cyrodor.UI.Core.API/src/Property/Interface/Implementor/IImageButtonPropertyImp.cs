namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IImageButtonProperty for one native element.
    /// </summary>
    public interface IImageButtonPropertyImp : IImageButtonProperty, IPropertyImplementor
    {
    }
}
