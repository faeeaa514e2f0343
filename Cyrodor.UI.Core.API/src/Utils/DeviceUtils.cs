/*
 * Static holder for the device kind and platform, set once at startup and read everywhere.
 */
using System;

namespace Cyrodor.UI.Core.API.Utils
{
	public static class DeviceUtils
	{
		/// <summary>
		/// Both properties read Nullable.Value, so they throw InvalidOperationException until the
		/// matching Init method has run.
		/// </summary>
		public static bool IsTablet => _isTablet.Value;

		public static Platform Platform => _platform.Value;

		public static void InitIsTablet(bool isTablet)
		{
			_isTablet = isTablet;
		}

		public static void InitPlatform(Platform platform)
		{
			_platform = platform;
		}

		/// <summary>
		/// Runs the delegate for the current platform, or aDefault if that delegate is null. Any
		/// platform other than IOS or Android throws ArgumentOutOfRangeException, even when
		/// aDefault is given.
		/// </summary>
		public static void OnPlatform(Action iOS = null, Action android = null, Action aDefault = null)
		{
			switch(_platform.Value)
			{
			case Platform.IOS:
				if(iOS != null)
				{
					iOS();
					return;
				}
				break;
			case Platform.Android:
				if(android != null)
				{
					android();
					return;
				}
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}

			if(aDefault != null)
				aDefault();
		}

		public static T OnPlatform<T>(Func<T> iOS = null, Func<T> android = null, Func<T> aDefault = null)
		{
			switch(_platform.Value)
			{
			case Platform.IOS:
				if(iOS != null)
				{
					return iOS();
				}
				break;
			case Platform.Android:
				if(android != null)
				{
					return android();
				}
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}

			if(aDefault != null)
				return aDefault();

			// Neither a platform delegate nor aDefault was supplied.
			return default(T);
		}

		private static bool? _isTablet;
		private static Platform? _platform;
	}
}
