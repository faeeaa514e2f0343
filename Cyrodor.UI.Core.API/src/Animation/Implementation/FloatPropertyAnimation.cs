using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
    public class FloatPropertyAnimation : BasePropertyAnimation<float>
    {
        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
        public FloatPropertyAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}.CreatePropertyAnimator"/>
        protected override IPropertyAnimator<float> CreatePropertyAnimator() =>
            ServiceLocator.GetService<IPropertyAnimator<float>>();
    }
}
