namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents an animation that progresses the alpha value of the animated <see cref="IAnimation.UIElement"/>. 
    /// </summary>
    public interface IAlphaAnimation : IPresetAnimation
    {
        /// <summary>
        /// Gets or sets this animation's to alpha value. 
        /// Animation's from alpha is not supported and always uses the animated element's alpha value as its from alpha value. 
        /// </summary>
        float ToAlpha { get; set; }
    }
}
