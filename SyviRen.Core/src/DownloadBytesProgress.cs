/*
 * Holds received and total byte counts; PercentComplete is their ratio, e.g. 50 of 200 gives 0.25.
 */
namespace SyviRen.Core
{
    public class DownloadBytesProgress
    {
        public float PercentComplete => (float)BytesReceived / TotalBytes;

        public int BytesReceived { get; set; }

        public int TotalBytes { get; set; }
    }
}
