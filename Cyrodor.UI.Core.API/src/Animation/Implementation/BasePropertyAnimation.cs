using System;
using Cyrodor.UI.Core.API.Animator;
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    /// <summary>
    /// Represents base class for a simple property animation. 
    /// </summary>
    public abstract class BasePropertyAnimation<TPropertyType> : BaseAnimation, IPropertyAnimation<TPropertyType>
    {
        /// <summary>
        /// Gets this animation's property getter. 
        /// </summary>
        public Func<TPropertyType> PropertyGetter { get; set; }

        /// <summary>
        /// Gets this animation's property setter. 
        /// </summary>
        public Action<TPropertyType> PropertySetter { get; set; }

        /// <summary>
        /// Gets this animation value to animate to. 
        /// </summary>
        public TPropertyType ToValue { get; set; }

        /// <summary>
        /// Property animator that animates the property. Available only when the animation is running. 
        /// </summary>
        protected IPropertyAnimator<TPropertyType> PropertyAnimator { get; private set; }

        /// <summary>
        /// Creates a new instance of the <see cref="BasePropertyAnimation{TPropertyType}"/>. 
        /// </summary>
        protected BasePropertyAnimation(IUIElement uiElement) : base(uiElement) { }

        /// <summary>
        /// Given by the Dispose pattern. 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Getter and setter closures often capture the animated element, so dropping them on
            // dispose keeps a finished animation from holding that element alive.
            if (disposing)
            {
                PropertyGetter = null;
                PropertySetter = null;
            }
            // The base class runs its own cleanup last, after the delegates this class owns are
            // cleared.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a new <see cref="IPropertyAnimator"/> instance that will perform property animation. 
        /// </summary>
        /// <returns>New Property Animator</returns>
        protected abstract IPropertyAnimator<TPropertyType> CreatePropertyAnimator();

        /// <summary>
        /// Sealed so that every property animation keeps the created animator in PropertyAnimator;
        /// SetupAnimator relies on that reference.
        /// </summary>
        internal sealed override IAnimator CreateAnimator()
        {
            // A new animator is resolved on each call and replaces the earlier reference.
            PropertyAnimator = CreatePropertyAnimator();
            return PropertyAnimator;
        }

        /// <summary>
        /// Override to give your <see cref="IPropertyAnimator"/> it's <see cref="IPropertyAnimation"/> reference. 
        /// </summary>
        protected override void SetupAnimator()
        {
            // The service locator may return no animator, so setup does nothing in that case.
            if (PropertyAnimator != null)
            {
                PropertyAnimator.PropertyAnimation = this;
            }
        }
    }
}
