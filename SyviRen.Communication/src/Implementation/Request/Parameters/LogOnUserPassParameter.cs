using com.cyrodor.galaxie.api.proto;

namespace SyviRen.Communication.Implementation.Request.Parameters
{
    /// <summary>
    /// Log-on with an existing user name and password.
    /// </summary>
    internal class LogOnUserPassParameter : LogOnParameter
    {
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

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
            // Sets only the user name and password parameters; values are passed through
            // unchecked.
            proto.user_pass_parameters = new GUserPassLoginParameters
            {
                username = Username,
                password = Password
            };
        }
    }
}
