/*
 * Maps the platform-neutral edit-text settings onto the native EditText, inheriting font, colour
 * and line handling from the text style. Each setter keeps the chosen value in a field for the
 * getter and pushes the matching native setting at once, so a later value overwrites an earlier
 * one on the view. Keyboard enums are turned into IME actions and input types through switches
 * that fall back to Done or a plain text keyboard.
 */
using Cyrodor.UI.Android.API.Extension;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using global::Android.Text;
using global::Android.Views;
using global::Android.Widget;

namespace Cyrodor.UI.Android.API.Style
{
    /// <summary>
    /// Style of an edit text: the text style, plus the keyboard, the hint colour and the input
    /// limits.
    /// </summary>
    public class EditTextStyleImp : TextStyleImp, IEditTextStyleImplementor
    {
        private Color hintColor;
        private KeyboardReturnType keyboardReturnType;
        private KeyboardType keyboardType;
        private int maxCharacter;

        /// <summary>
        /// Casts the inherited TextView, so it throws InvalidCastException when the element's
        /// native view is not an EditText.
        /// </summary>
        private EditText NativeEditText => (EditText) NativeTextView;

        public bool AllCaps
        {
            // Read straight from the view, so it has no backing field and reflects changes made
            // elsewhere.
            get => NativeEditText.AllCaps;
            set => NativeEditText.SetAllCaps(value);
        }

        public bool AllowOnlyAlphanumericCharacters { get; set; }

        public Color HintColor
        {
            get => hintColor;
            set
            {
                hintColor = value;
                NativeEditText.SetHintTextColor(value.ToNative());
            }
        }

        public KeyboardAppearance KeyboardAppearance { get; set; }

        public KeyboardReturnType KeyboardReturnType
        {
            get => keyboardReturnType;
            set
            {
                keyboardReturnType = value;
                // Any return type not listed, including the enum's default value, ends up as Done.
                switch (value)
                {
                    case KeyboardReturnType.Search:
                        NativeEditText.ImeOptions = ImeAction.Search;
                        break;
                    case KeyboardReturnType.Go:
                        NativeEditText.ImeOptions = ImeAction.Go;
                        break;
                    case KeyboardReturnType.Next:
                        NativeEditText.ImeOptions = ImeAction.Next;
                        break;
                    case KeyboardReturnType.Send:
                        NativeEditText.ImeOptions = ImeAction.Send;
                        break;
                    default:
                        NativeEditText.ImeOptions = ImeAction.Done;
                        break;
                }
            }
        }

        public KeyboardType KeyboardType
        {
            get => keyboardType;
            set
            {
                keyboardType = value;
                // Each case replaces the whole input type rather than adding flags, so switching
                // from Password to Email drops the password variation.
                switch (value)
                {
                    case KeyboardType.Password:
                        NativeEditText.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
                        break;
                    case KeyboardType.Number:
                    // Pin gets the same plain numeric keyboard as Number.
                    case KeyboardType.Pin:
                        NativeEditText.InputType = InputTypes.ClassNumber;
                        break;
                    case KeyboardType.Decimal:
                        NativeEditText.InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                        break;
                    case KeyboardType.Email:
                        NativeEditText.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                        break;
                    case KeyboardType.Phone:
                        NativeEditText.InputType = InputTypes.ClassPhone;
                        break;
                    case KeyboardType.Multiline:
                        NativeEditText.InputType = InputTypes.ClassText | InputTypes.TextFlagMultiLine;
                        break;
                    // Unlisted types fall back to a single-line text keyboard.
                    default:
                        NativeEditText.InputType = InputTypes.ClassText;
                        break;
                }
            }
        }

        /// <summary>
        /// 0 means no limit; otherwise typing stops at that many characters.
        /// </summary>
        public int MaxCharacter
        {
            get => maxCharacter;
            set
            {
                maxCharacter = value;
                // SetFilters replaces every filter on the view, so this also drops any input
                // filter set earlier; zero or a negative value installs an empty array. Example:
                // 10 keeps at most 10 characters.
                NativeEditText.SetFilters(value > 0 ? new IInputFilter[] { new InputFilterLengthFilter(value) } : new IInputFilter[0]);
            }
        }
    }
}
