namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IEditTextProperty for one native element.
    /// </summary>
    public interface IEditTextPropertyImp : IEditTextProperty, IPropertyImplementor
    {
    }
}
