namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents a base interface for all supportive preset animations. 
    /// </summary>
    public interface IPresetAnimation : IAnimation
    {
    }
}
