/*
 * Keyboard layouts for input: text, password, numeric, email, phone, multiline, PIN.
 */
namespace Cyrodor.UI.Core.API.Style.Interface
{
    public enum KeyboardType
    {
        Text,
        TextAutocorrect,
        Password,
        Number,
        Email,
        Phone,
        Decimal,
        Multiline,
        Pin
    }
}
