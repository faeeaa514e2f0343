/*
 * Contract for reading and writing a single Firebase token string.
 */
namespace SyviRen.Core.API.Firebase
{
    public interface IFirebaseToken
    {
        string Token { get; set; }
    }
}
