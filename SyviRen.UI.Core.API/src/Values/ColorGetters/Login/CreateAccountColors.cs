/*
 * Supplies the create-account screen's colours and element styles through one shared
 * ICreateAccountColors object chosen by brand. GetInstance builds SellezoColors when AppType.Brand
 * is SELLEZO and SkColors otherwise, stores it in a static field, and returns that same object on
 * every later call. Both implementations return fixed library values, so callers can read the
 * properties in any order.
 */
namespace SyviRen.UI.Core.API.Values.ColorGetters.Login {
	using Cyrodor.UI.Core.API.Graphic;
	using Cyrodor.UI.Core.API.Style;
	using Cyrodor.UI.Core.API.Behavior.Style;
	using SyviRen.UI.Core.API.Values;
	using SyviRen.Communication.API;

	/// <summary>
	/// Create account colors.
	/// </summary>
	public static class CreateAccountColors {
		/// <summary>
		/// Stays null until the first GetInstance call, then holds the brand-specific object for
		/// the rest of the process.
		/// </summary>
		static ICreateAccountColors _instance;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <returns>The instance.</returns>
		public static ICreateAccountColors GetInstance() {
			// The brand is read only on this first call; if AppType.Brand changes later, the
			// object built for the earlier brand is still returned.
			if (CreateAccountColors._instance == null) {
				if (AppType.Brand == AppBrand.SELLEZO) {
					CreateAccountColors._instance = new SellezoColors ();
				} else {
					CreateAccountColors._instance = new SkColors ();
				}
			}

			return CreateAccountColors._instance;
		}

		/// <summary>
		/// Colours for non-SELLEZO brands: a light background with gray text and loader.
		/// </summary>
		class SkColors: ICreateAccountColors {
			/// <summary>
			/// Compared with SellezoColors, this class differs in the two button styles, the
			/// background, loader, "or" text and legal text; the Facebook text colour and all three
			/// edit text styles are the same.
			/// </summary>
			public ButtonElementStyle AlreadyAMemberButtonStyle {
				get {
					return ButtonStyle.ColoredBorderButSemiBoldWeight;
				}
			}

			public Color Background {
				get {
					return Colors.WhiteDarkerColor;
				}
			}

			public EditTextElementStyle ConfirmPasswordEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public ButtonElementStyle CreateAccountButtonStyle {
				get {
					return ButtonStyle.GradientBackgroundButBlackWeight;
				}
			}

			public EditTextElementStyle EmailEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public Color FacebookText {
				get {
					return Colors.WhiteColor;
				}
			}

			public LoadingBehaviourStyle LoadingStyle {
				get {
					return SyviRen.UI.Core.API.Values.LoadingStyle.GrayLoaderOnWhiteBackground;
				}
			}

			public Color OrText {
				get {
					return Colors.GrayMid;
				}
			}

			public EditTextElementStyle PasswordEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public Color LegalTextColor {
				get {
					return Colors.GrayDarker;
				}
			}
		}

		/// <summary>
		/// Colours for SELLEZO: a black background with white text and a white loader. The edit text
		/// styles are the same as the other brand's.
		/// </summary>
		class SellezoColors : ICreateAccountColors {
			/// <summary>
			/// These are the plain ColoredBorder and GradientBackground styles, where SkColors uses
			/// their SemiBoldWeight and BlackWeight variants.
			/// </summary>
			public ButtonElementStyle AlreadyAMemberButtonStyle {
				get {
					return ButtonStyle.ColoredBorder;
				}
			}

			public Color Background {
				get {
					return Colors.Black;
				}
			}

			public EditTextElementStyle ConfirmPasswordEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public ButtonElementStyle CreateAccountButtonStyle {
				get {
					return ButtonStyle.GradientBackground;
				}
			}

			public EditTextElementStyle EmailEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public Color FacebookText {
				get {
					return Colors.WhiteColor;
				}
			}

			public LoadingBehaviourStyle LoadingStyle {
				get {
					return SyviRen.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
				}
			}

			public Color OrText {
				get {
					return Colors.WhiteColor;
				}
			}

			public EditTextElementStyle PasswordEditTextStyle {
				get {
					return EditTextStyle.LoginInput;
				}
			}

			public Color LegalTextColor {
				get {
					return Colors.WhiteColor;
				}
			}
		}
	}
}
