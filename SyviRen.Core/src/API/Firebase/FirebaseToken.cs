/*
 * Holds one mutable Firebase token string, starting empty rather than null.
 */
using SyviRen.Core.API.Firebase;

namespace SyviRen.Core.API.Firebase
{
    public class FirebaseToken : IFirebaseToken
    {
		public string Token { get; set; } = "";
	}
}
