namespace Cyrodor.UI.Core.API.Property.Interface.Implementor
{
    /// <summary>
    /// Platform side of IGuidelineProperty for one native element.
    /// </summary>
    public interface IGuidelinePropertyImp : IGuidelineProperty, IPropertyImplementor
    {
    }
}
