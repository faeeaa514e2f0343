/*
 * Keeps one background colour for each ControlElementState, starting as transparent, and copies
 * them to an image-button implementor after the base style is applied. Unlike the text button, it
 * sends background colours whether or not a gradient is set.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Style
{
    public class ImageButtonStyle : UIElementStyle, IImageButtonStyle
    {
        private readonly Dictionary<ControlElementState, Color> backgroundColorDictionary = new Dictionary<ControlElementState, Color>();

        public ImageButtonStyle()
        {
            // Fills every state, so the indexer in ApplyToImplementor cannot miss a key.
            SetupDefaultColor();
        }

        public override void ApplyToImplementor(IUIElementStyleImplementor implementor)
        {
            base.ApplyToImplementor(implementor);

            // Throws InvalidCastException for an implementor of the wrong type, after the base
            // style has already been applied.
            IImageButtonStyleImplementor imageButtonStyleimplementor = (IImageButtonStyleImplementor)implementor;

            // Enum.GetValues walks every defined state, so each state gets a colour, including
            // states that were never set explicitly.
            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                imageButtonStyleimplementor.SetBackgroundColorForState(backgroundColorDictionary[controlElementState], controlElementState);
            }
        }

        /// <summary>
        /// Replaces the colour for a state that already has one. States outside the filled set are
        /// added.
        /// </summary>
        public void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            if (backgroundColorDictionary.ContainsKey(state))
            {
                backgroundColorDictionary[state] = backgroundColor;
            }
            else
            {
                backgroundColorDictionary.Add(state, backgroundColor);
            }
        }

        private void SetupDefaultColor()
        {
            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                backgroundColorDictionary.Add(controlElementState, Color.TRANSPARENT);
            }
        }
    }
}
