namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IAttributedTextProperty for one native element.
    /// </summary>
    public interface IAttributedTextPropertyImp : IAttributedTextProperty, IPropertyImplementor
    {
    }
}
