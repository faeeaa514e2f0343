/*
 * Alpha preset animation whose target alpha is stored on, and read from, the inherited
 * MultiAnimation.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace Cyrodor.UI.Core.API.Animation.Implementation
{
    public class AlphaAnimation : BaseSinglePresetAnimation, IAlphaAnimation
	{
        public float ToAlpha
        {
            get { return MultiAnimation.ToAlpha; }
            set { MultiAnimation.ToAlpha = value; }
        }

        public AlphaAnimation(IUIElement uiElement) : base(uiElement)
		{
		}
	}
}
