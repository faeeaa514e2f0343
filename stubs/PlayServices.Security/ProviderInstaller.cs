// Stand-in for Google Play Services (security provider): there are no Play Services here, and the host's TLS stack needs no update.
using Android.Content;

namespace Android.Gms.Security
{
    public static class ProviderInstaller
    {
        public static void InstallIfNeeded(Context context)
        {
        }
    }
}
