using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Style
{
    /// <summary>
    /// Adds its own background dictionary on top of ButtonElementStyle; this class has no setter
    /// for it.
    /// </summary>
    public class ImageTextButtonStyle : ButtonElementStyle
    {
        private readonly Dictionary<ControlElementState, Color> backgroundColorDictionary = new Dictionary<ControlElementState, Color>();
        private readonly Dictionary<ControlElementState, Color> textColorDictionary = new Dictionary<ControlElementState, Color>();

        public ImageTextButtonStyle()
        {
            SetupDefaultColor();
        }

        public override void ApplyToImplementor(IUIElementStyleImplementor implementor)
        {
            // Base first: the button style applies its colours, then this loop overwrites every
            // state's background with this class's entries.
            base.ApplyToImplementor(implementor);

            IButtonStyleImplementor buttonStyleImplementor = (IButtonStyleImplementor)implementor;

            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                // Entries here are only the transparent defaults, so every state ends with a
                // transparent background, even when a gradient is set.
                buttonStyleImplementor.SetBackgroundColorForState(backgroundColorDictionary[controlElementState], controlElementState);
            }
        }

        private void SetupDefaultColor()
        {
            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                backgroundColorDictionary.Add(controlElementState, Color.TRANSPARENT);
                // This text colour table is filled but never applied; text colours come from the
                // base class.
                textColorDictionary.Add(controlElementState, Color.TRANSPARENT);
            }
        }
    }
}
