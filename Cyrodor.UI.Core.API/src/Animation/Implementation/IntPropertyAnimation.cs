using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
    public class IntPropertyAnimation : BasePropertyAnimation<int>
    {
        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
        public IntPropertyAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}.CreatePropertyAnimator"/>
        protected override IPropertyAnimator<int> CreatePropertyAnimator() => 
            ServiceLocator.GetService<IPropertyAnimator<int>>();
    }
}
