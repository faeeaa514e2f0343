/*
 * Builds the app's shared styling values: twelve base font faces chosen by brand, lazily built and
 * cached styles for a login input, text and buttons, and a fixed set of gradients. Because Fonts
 * has a static constructor, it runs before any Fonts field is first read. Every style factory here
 * that reads a Fonts field therefore gets a face that is already resolved, and for non-Cyrodor
 * brands the Montserrat files are registered before MakeFont needs them. Each style property
 * builds its value once from the color getter singletons and the dimension constants, then returns
 * that same shared instance on every later read. Weight variants of buttons call a base factory
 * and replace only the font, keeping the base size.
 */
using Communication.Galaxie;
using SyviRen.UI.Core.API.Ampère;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.MacroStyle;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;
using static SyviRen.UI.Core.API.Values.ColorGetters.Styles.TextStylesColors;

namespace SyviRen.UI.Core.API.Values
{
  /// <summary>
  /// Holds six weights, upright and italic, all at base size 18. Every style in this document
  /// derives its font from one of these faces with WithSize instead of using the size-18 face
  /// directly.
  /// </summary>
  public class Fonts
  {
    /// <summary>
    /// Only the static constructor assigns these fields. Both of its branches set all twelve, so a
    /// new face field must be assigned in both branches or it stays null for one brand.
    /// </summary>
    public static readonly Font BLACK;
    public static readonly Font BOLD;
    public static readonly Font LIGHT;
    public static readonly Font NORMAL;
    public static readonly Font SEMIBOLD;
    public static readonly Font THIN;
    public static readonly Font ITALIC_BLACK;
    public static readonly Font ITALIC_BOLD;
    public static readonly Font ITALIC_LIGHT;
    public static readonly Font ITALIC_NORMAL;
    public static readonly Font ITALIC_SEMIBOLD;
    public static readonly Font ITALIC_THIN;

    /// <summary>
    /// AppType.Brand is read once, at type initialization. The brand must be settled before any
    /// code first touches Fonts, whether directly or through a style getter, because a later brand
    /// change does not re-run this constructor.
    /// </summary>
    static Fonts()
    {
      // The Cyrodor brand uses platform system fonts and registers no files. Every other brand
      // loads the bundled Montserrat family below.
      if (AppType.Brand == AppBrand.Cyrodor)
      {
        // Uses the same base size of 18 as the Montserrat branch, so sizes derived with WithSize
        // match across brands.
        NORMAL = Font.MakeSystemFont(FontType.REGULAR, 18);
        LIGHT = Font.MakeSystemFont(FontType.LIGHT, 18);
        BOLD = Font.MakeSystemFont(FontType.BOLD, 18);
        THIN = Font.MakeSystemFont(FontType.THIN, 18);
        SEMIBOLD = Font.MakeSystemFont(FontType.SEMIBOLD, 18);
        BLACK = Font.MakeSystemFont(FontType.BLACK, 18);

        // The italic faces mirror the six upright weights above, one for one.
        ITALIC_NORMAL = Font.MakeSystemFont(FontType.ITALIC_REGULAR , 18);
        ITALIC_LIGHT = Font.MakeSystemFont(FontType.ITALIC_LIGHT , 18);
        ITALIC_BOLD = Font.MakeSystemFont(FontType.ITALIC_BOLD , 18);
        ITALIC_THIN = Font.MakeSystemFont(FontType.ITALIC_THIN , 18);
        ITALIC_SEMIBOLD = Font.MakeSystemFont(FontType.ITALIC_SEMIBOLD , 18);
        ITALIC_BLACK = Font.MakeSystemFont(FontType.ITALIC_BLACK , 18);
      }
      else
      {
        // Register all the fonts!
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.REGULAR, "Montserrat-Regular.ttf", "Montserrat-Regular");
        // Each call binds one FontType under the family key UIConstants.SK_FONT to a bundled file
        // name and a face name. The twelve types registered here are exactly the twelve that the
        // MakeFont calls below request.
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_REGULAR, "Montserrat-RegularItalic.ttf", "Montserrat-Italic");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_THIN, "Montserrat-ThinItalic.ttf", "Montserrat-ThinItalic");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.THIN, "Montserrat-Thin.ttf", "Montserrat-Thin");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_SEMIBOLD, "Montserrat-SemiBoldItalic.ttf", "Montserrat-SemiBoldItalic");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.SEMIBOLD, "Montserrat-SemiBold.ttf", "Montserrat-SemiBold");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.LIGHT, "Montserrat-Light.ttf", "Montserrat-Light");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_LIGHT, "Montserrat-LightItalic.ttf", "Montserrat-LightItalic");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_BOLD, "Montserrat-BoldItalic.ttf", "Montserrat-BoldItalic");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.BOLD, "Montserrat-Bold.ttf", "Montserrat-Bold");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.BLACK, "Montserrat-Black.ttf", "Montserrat-Black");
        Font.RegisterNewFontFamilyType(UIConstants.SK_FONT, FontType.ITALIC_BLACK, "Montserrat-BlackItalic.ttf", "Montserrat-BlackItalic");

        // MakeFont looks faces up in the family registered above, so these calls must stay after
        // the registrations. Moving them earlier would request types that are not yet registered.
        NORMAL = Font.MakeFont(UIConstants.SK_FONT, FontType.REGULAR, 18);
        LIGHT = Font.MakeFont(UIConstants.SK_FONT, FontType.LIGHT, 18);
        BOLD = Font.MakeFont(UIConstants.SK_FONT, FontType.BOLD, 18);
        THIN = Font.MakeFont(UIConstants.SK_FONT, FontType.THIN, 18);
        SEMIBOLD = Font.MakeFont(UIConstants.SK_FONT, FontType.SEMIBOLD, 18);
        BLACK = Font.MakeFont(UIConstants.SK_FONT, FontType.BLACK, 18);

        // Italic faces come from the same SK_FONT family as the upright ones, using the ITALIC_
        // types registered above.
        ITALIC_NORMAL = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_REGULAR, 18);
        ITALIC_LIGHT = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_LIGHT, 18);
        ITALIC_BOLD = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_BOLD, 18);
        ITALIC_THIN = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_THIN, 18);
        ITALIC_SEMIBOLD = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_SEMIBOLD, 18);
        ITALIC_BLACK = Font.MakeFont(UIConstants.SK_FONT, FontType.ITALIC_BLACK, 18);
      }
    }
  }

  /// <summary>
  /// Holds the single text-input style used for login fields. It is built on first use and shared
  /// afterward.
  /// </summary>
  public static class EditTextStyle
  {
    /// <summary>
    /// Stays null until LoginInput is first read, and then holds the instance that every caller
    /// shares.
    /// </summary>
    private static EditTextElementStyle _loginInput;
    /// <summary>
    /// The first read calls CreateLoginInput and stores the result. Every later read returns that
    /// same object, so changing a property on it changes login inputs everywhere.
    /// </summary>
    public static EditTextElementStyle LoginInput => _loginInput ?? (_loginInput = CreateLoginInput());

    private static EditTextElementStyle CreateLoginInput()
    {
      // The Cyrodor brand uses the regular face. Other brands use semibold, since their font is
      // Montserrat and not the system font.
      bool isCyrodorApp = AppType.Brand == AppBrand.Cyrodor;
      // Colors are read once, when the style is first built, and then kept inside the cached
      // instance.
      var editTextColors = ColorGetters.Styles.EditTextStylesColors.GetInstance();

      // Text is centered horizontally and capped at 120 characters. Height wraps the content, and
      // the horizontal and vertical paddings come from Dimensions. The face chosen by brand is
      // resized to LARGE_FONT_SIZE, so both brands get the same size with different weights.
      return new EditTextElementStyle
      {
        Font = (isCyrodorApp ? Fonts.NORMAL : Fonts.SEMIBOLD).WithSize(FontDimensions.LARGE_FONT_SIZE),

        BorderWidth = 1,
        BorderColor = editTextColors.LoginBorder,
        BackgroundColor = editTextColors.LoginBackground,
        HeightMode = SizeMode.WrapContent,
        KeyboardType = KeyboardType.Default,
        HintColor = editTextColors.LoginHint,
        TextColor = editTextColors.LoginText,
        MaxCharacter = 120,
        TextAlignment = TextAlignment.CenterHorizontal,
        PaddingLeft = Dimensions.EDIT_TEXT_PADDING_HORIZONTAL,
        PaddingRight = Dimensions.EDIT_TEXT_PADDING_HORIZONTAL,
        PaddingTop = Dimensions.EDIT_TEXT_PADDING_VERTICAL,
        PaddingBottom = Dimensions.EDIT_TEXT_PADDING_VERTICAL
      };
    }
  }

  /// <summary>
  /// Groups three full text element styles and two TextAttributes sets for underlined runs. Each is
  /// created on first access and then cached.
  /// </summary>
  public static class TextStyle
  {
    /// <summary>
    /// Each backing field is null until its property is first read. After that it holds the shared
    /// instance for the rest of the process.
    /// </summary>
    private static TextElementStyle _blueTitle;
    private static TextElementStyle _boldAttributedText;
    private static TextElementStyle _boldText;
    private static TextAttributes _linkStyleText;
    private static TextAttributes _underlinedText;

    /// <summary>
    /// Every property uses the same pattern: it builds the value once through its Create method and
    /// then returns that object. Callers share the result, so they should copy it rather than
    /// mutate it.
    /// </summary>
    public static TextElementStyle BlueTitle => _blueTitle ?? (_blueTitle = CreateBlueTitle());
    public static TextElementStyle BoldAttributedText => _boldAttributedText ?? (_boldAttributedText = CreateBoldAttributedText());
    public static TextElementStyle BoldText => _boldText ?? (_boldText = CreateBoldText());
    public static TextAttributes LinkStyleText => _linkStyleText ?? (_linkStyleText = CreateLinkStyleText());
    public static TextAttributes UnderlinedText => _underlinedText ?? (_underlinedText = CreateUnderlineText());


    /// <summary>
    /// Bold face at LARGE_FONT_SIZE, centered vertically, with the title color taken from
    /// TextStylesColors.
    /// </summary>
    private static TextElementStyle CreateBlueTitle()
    {
      var textStylesColors = ColorGetters.Styles.TextStylesColors.GetInstance();
      return new TextElementStyle
      {
        TextColor = textStylesColors.BlueTitleText,
        Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE),
        TextAlignment = TextAlignment.CenterVertical
      };
    }

    /// <summary>
    /// Matches CreateBoldText except that it sets no TextAlignment, so alignment keeps the default
    /// that TextElementStyle provides. It also uses its own color entry.
    /// </summary>
    private static TextElementStyle CreateBoldAttributedText()
    {
      var textStylesColors = ColorGetters.Styles.TextStylesColors.GetInstance();
      return new TextElementStyle
      {
        TextColor = textStylesColors.BoldAttributedText,
        Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE),
      };
    }

    /// <summary>
    /// Bold face at LARGE_FONT_SIZE, centered vertically. Its color is separate from the bold
    /// attributed text color.
    /// </summary>
    private static TextElementStyle CreateBoldText()
    {
      var textStylesColors = ColorGetters.Styles.TextStylesColors.GetInstance();
      return new TextElementStyle
      {
        TextColor = textStylesColors.BoldText,
        Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE),
        TextAlignment = TextAlignment.CenterVertical
      };
    }

    /// <summary>
    /// Always underlined. Cyrodor uses the upright bold system face, and other brands use
    /// Montserrat bold italic. Both are sized to LARGE_FONT_SIZE.
    /// </summary>
    private static TextAttributes CreateLinkStyleText()
    {
      bool isCyrodorApp = AppType.Brand == AppBrand.Cyrodor;
      var textStylesColors = ColorGetters.Styles.TextStylesColors.GetInstance();
      return new TextAttributes
      {
        TextColor = textStylesColors.LinkStyleText,
        Font = (isCyrodorApp ? Fonts.BOLD : Fonts.ITALIC_BOLD).WithSize(FontDimensions.LARGE_FONT_SIZE),
        IsUnderline = true
      };
    }

    /// <summary>
    /// Unlike the other text styles, this takes its color from SubscriptionColors, namely the
    /// PrivacyButton entry. It pairs an underline with semibold at SMALL_FONT_SIZE.
    /// </summary>
    private static TextAttributes CreateUnderlineText()
    {
      var normalColors = ColorGetters.SubscriptionColors.GetInstance();
      return new TextAttributes
      {
        IsUnderline = true,
        Font = Fonts.SEMIBOLD.WithSize(FontDimensions.SMALL_FONT_SIZE),
        TextColor = normalColors.PrivacyButton
      };
    }

  }

  /// <summary>
  /// Supplies the app's button looks: bordered, dark, gradient, header, important and white
  /// buttons, plus three weight variants. Each is built lazily and cached.
  /// </summary>
  public static class ButtonStyle
  {
    /// <summary>
    /// Each backing field caches one style after its first read. They never reset, so a style
    /// reflects the colors present at the moment it was first built.
    /// </summary>
    private static ButtonElementStyle _coloredBorder;
    private static ButtonElementStyle _gradientBackgroundBlackWeight;
    private static ButtonElementStyle _gradientBackgroundBoldWeight;
    private static ButtonElementStyle _coloredBorderSemiBoldWeight;
    private static ButtonElementStyle _darkBackground;
    private static ButtonElementStyle _gradientBackground;
    private static ButtonElementStyle _header;
    private static ButtonElementStyle _important;
    private static ButtonElementStyle _whiteBackground;

    /// <summary>
    /// Returns the cached bordered style, building it on the first read.
    /// </summary>
    public static ButtonElementStyle ColoredBorder => _coloredBorder ?? 
      (_coloredBorder = CreateColoredBorder());

    public static ButtonElementStyle DarkBackground => _darkBackground ?? 
      (_darkBackground = CreateDarkBackground());

    public static ButtonElementStyle GradientBackground => _gradientBackground ?? 
      (_gradientBackground = CreateGradientBackground());

    public static ButtonElementStyle Header => _header ?? 
      (_header = CreateHeader());

    public static ButtonElementStyle Important => _important ?? 
      (_important = CreateImportant());

    public static ButtonElementStyle WhiteBackground => _whiteBackground ?? 
      (_whiteBackground = CreateWhiteBackground());

    /// <summary>
    /// The three weight variants call the Create methods directly rather than the cached
    /// properties. Each variant is therefore a separate object, and replacing its font does not
    /// alter the shared base style.
    /// </summary>
    public static ButtonElementStyle GradientBackgroundButBlackWeight => _gradientBackgroundBlackWeight ?? 
      (_gradientBackgroundBlackWeight = CreateGradientBackgroundBlackWeight());

    public static ButtonElementStyle GradientBackgroundButBoldWeight => _gradientBackgroundBoldWeight ?? 
      (_gradientBackgroundBoldWeight = CreateGradientBackgroundBoldWeight());

    public static ButtonElementStyle ColoredBorderButSemiBoldWeight => _coloredBorderSemiBoldWeight ?? 
      (_coloredBorderSemiBoldWeight = CreateColoredBorderSemiBoldWeight());

    /// <summary>
    /// Full-width and horizontally centered. Height and corner radius come from GenericButtonStyle.
    /// It has a 2-wide colored border, sets no background colors, and uses bold at
    /// FONTSIZE_NORMAL_ROUND_BUTTON.
    /// </summary>
    private static ButtonElementStyle CreateColoredBorder()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      var generic = Values.StyleGetters.Component.GenericButtonStyle.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Height = generic.Height,
        HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,
        WidthMode = SizeMode.MatchParent,

        BorderWidth = 2,
        BorderColor = buttonStylesColors.ColoredBorderBorder,

        Font = Fonts.BOLD.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
        CornerRadius = generic.CornerRadius
      };

      // Text color is set for the Normal and Pressed states only. Other states get whatever the
      // style falls back to.
      res.SetTextColorForState(buttonStylesColors.ColoredBorderTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.ColoredBorderTextPressed, ControlElementState.Pressed);

      return res;
    }

    /// <summary>
    /// Example: the base font is BOLD at FONTSIZE_NORMAL_ROUND_BUTTON. Reading res.Font.FontSize
    /// carries that size over to the BLACK face, so only the weight changes. If the base size
    /// changes, this variant follows it.
    /// </summary>
    private static ButtonElementStyle CreateGradientBackgroundBlackWeight()
    {
      var res = CreateGradientBackground();
      res.Font = Fonts.BLACK.WithSize(res.Font.FontSize);
      return res;
    }

    /// <summary>
    /// The base already uses BOLD, so this variant ends up with the same face and size as
    /// GradientBackground, held in a separate instance.
    /// </summary>
    private static ButtonElementStyle CreateGradientBackgroundBoldWeight()
    {
      var res = CreateGradientBackground();
      res.Font = Fonts.BOLD.WithSize(res.Font.FontSize);
      return res;
    }

    /// <summary>
    /// Replaces the base's bold with semibold at the same FONTSIZE_NORMAL_ROUND_BUTTON size. The
    /// border, colors and layout all stay as in ColoredBorder.
    /// </summary>
    private static ButtonElementStyle CreateColoredBorderSemiBoldWeight()
    {
      var res = CreateColoredBorder();
      res.Font = Fonts.SEMIBOLD.WithSize(res.Font.FontSize);
      return res;
    }

    /// <summary>
    /// A full-width dark button with a 1-wide border and the normal weight. Text is kept to one
    /// line and truncated at the tail. Font scaling to fit the width is limited by a 0.75 factor,
    /// so if the base size were 16 the floor would be 12.
    /// </summary>
    private static ButtonElementStyle CreateDarkBackground()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      var generic = Values.StyleGetters.Component.GenericButtonStyle.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Height = generic.Height,
        WidthMode = SizeMode.MatchParent,

        BorderWidth = 1,
        Font = Fonts.NORMAL.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
        CornerRadius = generic.CornerRadius,

        BorderColor = buttonStylesColors.DarkBackgroundBorder,
        Lines = 1,
        LineBreak = LineBreak.TruncatedTail,

        PaddingLeft = generic.PaddingLeft,
        PaddingRight = generic.PaddingRight,

        AdjustFontSizeToWidth = true,
        MinimumScalingFactor = 0.75f
      };

      // Text and background colors are both set per state. The Normal and Pressed entries each
      // come from their own color getter field.
      res.SetTextColorForState(buttonStylesColors.DarkBackgroundTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.DarkBackgroundTextPressed, ControlElementState.Pressed);

      // The background changes when the button is pressed, which the gradient and bordered styles
      // do not do.
      res.SetBackgroundColorForState(buttonStylesColors.DarkBackgroundBackgroundNormal, ControlElementState.Normal);
      res.SetBackgroundColorForState(buttonStylesColors.DarkBackgroundBackgroundPressed, ControlElementState.Pressed);

      return res;
    }

    /// <summary>
    /// Fill comes from GradientInfo instead of per-state background colors. BorderWidth is 0, so
    /// the border color set here has no visible width unless a caller raises it. The weight
    /// variants start from this method.
    /// </summary>
    private static ButtonElementStyle CreateGradientBackground()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      var generic = Values.StyleGetters.Component.GenericButtonStyle.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Height = generic.Height,
        HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,
        WidthMode = SizeMode.MatchParent,
        BorderWidth = 0,

        Font = Fonts.BOLD.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
        CornerRadius = generic.CornerRadius,
        BorderColor = buttonStylesColors.GradientBackgroundBorder,
        GradientInfo = buttonStylesColors.GradientBackgroundGradient
      };

      res.SetTextColorForState(buttonStylesColors.GradientBackgroundTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.GradientBackgroundTextPressed, ControlElementState.Pressed);

      return res;
    }

    /// <summary>
    /// Sets only the font, the right padding and the text colors. Height, width mode and gravity
    /// keep the ButtonElementStyle defaults. Both OnPlatform lambdas return 5, so the padding is 5
    /// on every platform.
    /// </summary>
    private static ButtonElementStyle CreateHeader()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Font = Fonts.BOLD.WithSize(FontDimensions.LARGE_FONT_SIZE),
        PaddingRight = DeviceUtils.OnPlatform(() => 5, () => 5),
      };

      res.SetTextColorForState(buttonStylesColors.HeaderTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.HeaderTextPressed, ControlElementState.Pressed);
      return res;
    }

    /// <summary>
    /// Sets no WidthMode, so width keeps its default instead of matching the parent. It uses
    /// FONTSIZE_IMPORTANT_ROUND_BUTTON and has no border. Text stays on one line, shrinking down to
    /// a 0.75 factor before the tail is truncated.
    /// </summary>
    private static ButtonElementStyle CreateImportant()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      var generic = Values.StyleGetters.Component.GenericButtonStyle.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Height = generic.Height,
        HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,

        BorderWidth = 0,
        Font = Fonts.NORMAL.WithSize(FontDimensions.FONTSIZE_IMPORTANT_ROUND_BUTTON),
        CornerRadius = generic.CornerRadius,

        PaddingLeft = generic.PaddingLeft,
        PaddingRight = generic.PaddingRight,

        AdjustFontSizeToWidth = true,
        MinimumScalingFactor = 0.75f,
        Lines = 1,
        LineBreak = LineBreak.TruncatedTail
      };

      // The text and background pairs must both be set, because the style has no border or
      // gradient to mark the button.
      res.SetTextColorForState(buttonStylesColors.ImportantTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.ImportantTextPressed, ControlElementState.Pressed);

      res.SetBackgroundColorForState(buttonStylesColors.ImportantBackgroundNormal, ControlElementState.Normal);
      res.SetBackgroundColorForState(buttonStylesColors.ImportantBackgroundPressed, ControlElementState.Pressed);

      return res;
    }

    /// <summary>
    /// A full-width button with a 1-wide border and the light weight at the normal round-button
    /// size, with per-state text and background colors.
    /// </summary>
    private static ButtonElementStyle CreateWhiteBackground()
    {
      var buttonStylesColors = ColorGetters.Styles.ButtonStylesColors.GetInstance();
      var generic = Values.StyleGetters.Component.GenericButtonStyle.GetInstance();
      ButtonElementStyle res = new ButtonElementStyle
      {
        Height = generic.Height,
        HorizontalLayoutGravity = LayoutGravity.CenterHorizontal,
        WidthMode = SizeMode.MatchParent,

        BorderWidth = 1,
        Font = Fonts.LIGHT.WithSize(FontDimensions.FONTSIZE_NORMAL_ROUND_BUTTON),
        CornerRadius = generic.CornerRadius,
        BorderColor = buttonStylesColors.WhiteBackgroundBorder
      };

      res.SetTextColorForState(buttonStylesColors.WhiteBackgroundTextNormal, ControlElementState.Normal);
      res.SetTextColorForState(buttonStylesColors.WhiteBackgroundTextPressed, ControlElementState.Pressed);

      res.SetBackgroundColorForState(buttonStylesColors.WhiteBackgroundBackgroundNormal, ControlElementState.Normal);
      res.SetBackgroundColorForState(buttonStylesColors.WhiteBackgroundBackgroundPressed, ControlElementState.Pressed);

      return res;
    }
  }

  /// <summary>
  /// The static readonly fields are initialized in textual order when the class is first accessed.
  /// Each one reads its color list from the GradientInfoColors singleton at that moment.
  /// </summary>
  public static class DefaultGradient
  {
    /// <summary>
    /// Left-to-right gradient using the Basic color list.
    /// </summary>
    public static readonly GradientInfo BASIC_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Basic
    };

    /// <summary>
    /// The only diagonal gradient here, running from the top right to the bottom left with the
    /// Showcase colors.
    /// </summary>
    public static readonly GradientInfo SHOWCASE_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.TopRightToBottomLeft,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Showcase
    };

    /// <summary>
    /// Left-to-right gradient using the Blue color list.
    /// </summary>
    public static readonly GradientInfo BLUE_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Blue
    };

    /// <summary>
    /// Left-to-right gradient using the Pink color list.
    /// </summary>
    public static readonly GradientInfo PINK_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Pink
    };

    /// <summary>
    /// Left-to-right gradient using the Orange color list.
    /// </summary>
    public static readonly GradientInfo ORANGE_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Orange
    };

    /// <summary>
    /// Left-to-right gradient using the Green color list.
    /// </summary>
    public static readonly GradientInfo GREEN_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Green
    };

    /// <summary>
    /// Left-to-right gradient using the Yellow color list.
    /// </summary>
    public static readonly GradientInfo YELLOW_GRADIENT = new GradientInfo
    {
      Orientation = GradientOrientation.LeftToRight,
      ColorList = ColorGetters.Styles.GradientInfoColors.GetInstance().Yellow
    };
  }
}
