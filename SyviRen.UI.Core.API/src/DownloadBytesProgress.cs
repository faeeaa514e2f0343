/*
 * Tracks received and total bytes; PercentComplete is their ratio, e.g. 50 of 200 gives 0.25.
 */
namespace SyviRen.UI.Core.API
{
	public class DownloadBytesProgress
	{
		public float PercentComplete
		{
			get
			{
				return (float)BytesReceived / TotalBytes;
			}
		}

		public int BytesReceived { get; set; }

		public int TotalBytes { get; set; }
	}
}
