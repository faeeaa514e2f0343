namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of ITextProperty for one native element.
    /// </summary>
    public interface ITextPropertyImp : ITextProperty, IPropertyImplementor
    {
    }
}
