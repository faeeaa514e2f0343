namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IImageTextButtonProperty for one native element.
    /// </summary>
    public interface IImageTextButtonPropertyImp : IImageTextButtonProperty, IPropertyImplementor
    {
    }
}
