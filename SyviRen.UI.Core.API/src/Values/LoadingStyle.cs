/*
 * Offers three loader looks as lazily created, shared LoadingBehaviourStyle objects, each filled
 * from LoadingStylesColors on its first read. Every later read of the same property returns that
 * same object, so a caller that changes its properties changes them for all users.
 */
using SyviRen.UI.Core.API.Values.ColorGetters.Styles;
using Cyrodor.UI.Core.API.Behavior.Style;

namespace SyviRen.UI.Core.API.Values
{
	public static class LoadingStyle
	{
		private static LoadingBehaviourStyle _grayLoaderOnTransparentBackground;
		private static LoadingBehaviourStyle _grayLoaderOnWhiteBackground;
		private static LoadingBehaviourStyle _whiteLoaderOnBlackBackground;

		/// <summary>
		/// The ?? assignment builds a style only while its field is null; each of the three
		/// properties caches on its own, so one may be created well after another.
		/// </summary>
		public static LoadingBehaviourStyle GrayLoaderOnTransparentBackground =>
			_grayLoaderOnTransparentBackground ?? (_grayLoaderOnTransparentBackground =
				CreateGrayLoaderOnTransparentBackground());

		public static LoadingBehaviourStyle GrayLoaderOnWhiteBackground =>
			_grayLoaderOnWhiteBackground ?? (_grayLoaderOnWhiteBackground =
				CreateGrayLoaderOnWhiteBackground());

		public static LoadingBehaviourStyle WhiteLoaderOnBlackBackground =>
			_whiteLoaderOnBlackBackground ?? (_whiteLoaderOnBlackBackground =
				CreateWhiteLoaderOnBlackBackground());

		private static LoadingBehaviourStyle CreateGrayLoaderOnTransparentBackground()
		{
			// The background and loader colours are taken as a matching pair from the same colour
			// getter, here GrayOnTransparentBackground with GrayOnTransparentText.
			ILoadingStylesColors loadingStylesColors = LoadingStylesColors.GetInstance();

			return new LoadingBehaviourStyle
			{
				BackgroundColor = loadingStylesColors.GrayOnTransparentBackground,
				LoaderColor = loadingStylesColors.GrayOnTransparentText
			};
		}

		private static LoadingBehaviourStyle CreateGrayLoaderOnWhiteBackground()
		{
			ILoadingStylesColors loadingStylesColors = LoadingStylesColors.GetInstance();

			return new LoadingBehaviourStyle
			{
				BackgroundColor = loadingStylesColors.GrayOnWhiteBackground,
				LoaderColor = loadingStylesColors.GrayOnWhiteText
			};
		}

		private static LoadingBehaviourStyle CreateWhiteLoaderOnBlackBackground()
		{
			ILoadingStylesColors loadingStylesColors = LoadingStylesColors.GetInstance();

			return new LoadingBehaviourStyle
			{
				BackgroundColor = loadingStylesColors.WhiteOnBlackBackground,
				LoaderColor = loadingStylesColors.WhiteOnBlackText
			};
		}
	}
}
