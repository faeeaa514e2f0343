/*
 * Gives a loader a single colour, white by default, and sets it on the loader implementor after
 * the base style.
 */
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;

namespace Cyrodor.UI.Core.API.Style
{
	public class LoaderElementStyle : UIElementStyle, ILoaderStyle
	{
		public Color Color { get; set; } = Color.WHITE;

		public override void ApplyToImplementor(IUIElementStyleImplementor implementor)
		{
			base.ApplyToImplementor(implementor);

			( ( ILoaderStyleImplementor )implementor ).Color = Color;
		}
	}
}
