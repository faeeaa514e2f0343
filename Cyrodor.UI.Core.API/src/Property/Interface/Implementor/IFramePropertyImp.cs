namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IFrameProperty for one native element.
    /// </summary>
    public interface IFramePropertyImp : IFrameProperty, IPropertyImplementor
    {
    }
}
