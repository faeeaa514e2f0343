namespace MobileAPI.Model
{
    /// <summary>
    /// The server's answer to a version check.
    /// </summary>
    public class KaraokeLatestVersion
    {
    }
}
