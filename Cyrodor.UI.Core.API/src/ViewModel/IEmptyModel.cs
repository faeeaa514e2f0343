namespace Cyrodor.UI.Core.API.ViewModel
{
    /// <summary>
    /// Model with no state of its own.
    /// </summary>
    public interface IEmptyModel : IModel
    {
    }
}
