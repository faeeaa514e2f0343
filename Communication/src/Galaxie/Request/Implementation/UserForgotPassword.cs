/*
 * Builds the forgot-password request. Callers set email, language and product through properties
 * they can write but not read, and GetData packs them into a UserForgotPasswordRequest protobuf
 * message. The overrides mark it as needing no session, no exclusivity and no sequencing, with
 * "UserForgotPassword" as its path.
 */
using ProtoBuf;

using com.cyrodor.galaxie.api.proto;


namespace Communication.Galaxie.Request.Implementation
{
    class UserForgotPassword : BaseRequest
    {
        public virtual string Email
        {
            private get;
            set;
        }

        public virtual string Language
        {
            private get;
            set;
        }

        public virtual string Product
        {
            private get;
            set;
        }

        public override Exclusivity Exclusivity
        {
            get { return Exclusivity.None; }
        }

        public override bool IsSessionDependant
        {
            get { return false; }
        }

        public override string Path
        {
            get { return "UserForgotPassword"; }
        }
        
        public override SequentialType SequentialType
        {
            get { return SequentialType.NotSequential; }
        }

        /// <summary>
        /// Reads the three properties at call time, so set them first; any left unset go into the
        /// message as null. Email fills the username field, and Product is wrapped in a new
        /// GProduct.
        /// </summary>
        public override IExtensible GetData()
        {
            UserForgotPasswordRequest request = new UserForgotPasswordRequest();
            request.product = new GProduct()
            {
                name = Product
            };
            request.language_tag = Language;
            request.username = Email;
            return request;
        }
    }
}
