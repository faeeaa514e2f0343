namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IMultilineStackProperty for one native element.
    /// </summary>
    public interface IMultilineStackPropertyImp : IMultilineStackProperty, IPropertyImplementor
    {
    }
}
