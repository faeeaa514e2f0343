using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    /// <summary>
    /// Log-on that creates a user name and password account.
    /// </summary>
    internal class LogOnUserPassCreateParameter : LogOnParameter
    {
        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        public string Email { get; set; }

        /// <summary>
        /// Password sent with the new account's email and user name.
        /// </summary>
        public string Password { set; get; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username { get; set; }

        /// <summary>
        /// Fill the proto.
        /// </summary>
        /// <param name="proto">Proto.</param>
        public override void FillProto(ref LoginRequest proto)
        {
            // Sets only the account creation parameters; values are passed through unchecked.
            proto.user_pass_create_parameters = new GUserPassCreateLoginParameters
            {
                email = Email,
                username = Username,
                password = Password
            };
        }
    }
}
