using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.Style
{
    /// <summary>
    /// Adds its own background dictionary on top of ButtonElementStyle; SetBackgroundColorForState
    /// keeps it in step with the base one.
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
            // Base first: the button style applies its colours, then this loop applies this class's
            // entries, which hold the same colours.
            base.ApplyToImplementor(implementor);

            IButtonStyleImplementor buttonStyleImplementor = (IButtonStyleImplementor)implementor;

            foreach (ControlElementState controlElementState in Enum.GetValues(typeof(ControlElementState)))
            {
                // Entries start transparent; as in the base, a gradient set is not overridden.
                if (GradientInfo == null)
                {
                    buttonStyleImplementor.SetBackgroundColorForState(backgroundColorDictionary[controlElementState], controlElementState);
                }
            }
        }

        public override void SetBackgroundColorForState(Color backgroundColor, ControlElementState state)
        {
            base.SetBackgroundColorForState(backgroundColor, state);
            backgroundColorDictionary[state] = backgroundColor;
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
