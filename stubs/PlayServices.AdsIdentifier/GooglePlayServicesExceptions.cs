// Stand-in for Google Play Services (common): the exceptions its clients throw when the services are missing or need repair.
namespace Android.Gms.Common
{
    public class GooglePlayServicesNotAvailableException : Java.Lang.Exception
    {
        public GooglePlayServicesNotAvailableException(int errorCode) : base("Google Play services are not available, error " + errorCode)
        {
        }
    }

    public class GooglePlayServicesRepairableException : Java.Lang.Exception
    {
    }
}
