using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
    public class ColorPropertyAnimation : BasePropertyAnimation<Color>
    {
        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}"/>
        public ColorPropertyAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <inheritdoc cref="BasePropertyAnimation{TPropertyType}.CreatePropertyAnimator"/>
        protected override IPropertyAnimator<Color> CreatePropertyAnimator() =>
            ServiceLocator.GetService<IPropertyAnimator<Color>>();
    }
}
