// Stand-in for the Android platform (Java.IO): there is no Java VM here; the I/O failure the Java stack reports, as an exception to catch.
namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }
}
