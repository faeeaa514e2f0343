using Android.Graphics;
using Cyrodor.UI.Core.API.Graphic;
using Color = Android.Graphics.Color;

namespace Cyrodor.UI.Android.API.Graphic
{
	/// <summary>
	/// Provides platform specific methods to transform Graphic Colors.
	/// </summary>
	public class ColorTransform : IColorTransform
	{
		/// <summary>
		/// Gets the Alpha component of the native color as a byte value from 0 to 255.
		/// </summary>
		/// <returns>The native color's alpha component.</returns>
		/// <param name="nativeColor">Native color.</param>
		public byte GetAlpha ( object nativeColor )
		{
			// The argument must be a boxed Android Color or the unboxing cast throws.
			return ( ( Color )nativeColor ).A;
		}

		/// <summary>
		/// Gets the Blue component of the native color as a byte value from 0 to 255.
		/// </summary>
		/// <returns>The native color's blue component.</returns>
		/// <param name="nativeColor">Native color.</param>
		public byte GetBlue( object nativeColor )
		{
			return ( ( Color )nativeColor ).B;
		}

		/// <summary>
		/// Gets the Green component of the native color as a byte value from 0 to 255.
		/// </summary>
		/// <returns>The native color's green component.</returns>
		/// <param name="nativeColor">Native color.</param>
		public byte GetGreen( object nativeColor )
		{
			return ( ( Color )nativeColor ).G;
		}

		/// <summary>
		/// Gets the Red component of the native color as a byte value from 0 to 255.
		/// </summary>
		/// <returns>The native color's red component.</returns>
		/// <param name="nativeColor">Native color.</param>
		public byte GetRed( object nativeColor )
		{
			return ( ( Color )nativeColor ).R;
		}

		/// <summary>
		/// Converts the given color in bytes to the platform specific color type.
		/// </summary>
		/// <returns>The native color.</returns>
		/// <param name="red">Red.</param>
		/// <param name="green">Green.</param>
		/// <param name="blue">Blue.</param>
		/// <param name="alpha">Alpha.</param>
		public object ToNativeColor( byte red, byte green, byte blue, byte alpha )
		{
			// Color.Argb takes alpha first, so the parameters are reordered here.
			return Color.Argb( alpha, red, green, blue );
		}

		/// <summary>
		/// Converts the given color in floats to the platform specific color type.
		/// </summary>
		/// <returns>The native color.</returns>
		/// <param name="red">Red.</param>
		/// <param name="green">Green.</param>
		/// <param name="blue">Blue.</param>
		/// <param name="alpha">Alpha.</param>
		public object ToNativeColor( float red, float green, float blue, float alpha )
		{
			// Each value is expected from 0 to 1 and is truncated, not rounded: 0.5 becomes 127,
			// and 1.0 becomes 255. Values outside 0 to 1 are not clamped.
			return Color.Argb( ( int )( alpha * 255 ), ( int )( red * 255 ), ( int )( green * 255 ), ( int )( blue * 255 ) );
		}
	}
}
