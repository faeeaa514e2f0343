using System;

namespace Cyrodor.UI.Core.API.Animation
{
    /// <summary>
    /// Represents a general/simple animation that can be used to animate any non-UI element values. 
    /// Animation <see cref="IAnimation.UIElement"/> should be used to synchronize invoking thread. 
    /// </summary>
    public interface IPropertyAnimation<TPropertyType> : IAnimation
    {
        /// <summary>
        /// Gets/sets this animation's property getter. 
        /// </summary>
        Func<TPropertyType> PropertyGetter { get; set; }

        /// <summary>
        /// Gets/sets this animation's property setter. 
        /// </summary>
        Action<TPropertyType> PropertySetter { get; set; }

        /// <summary>
        /// Gets/sets this animation value to animate to. 
        /// </summary>
        TPropertyType ToValue { get; set; }
    }
}
