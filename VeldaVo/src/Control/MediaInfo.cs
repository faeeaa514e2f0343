/*
 * A plain caller-side description of media to cast. Url and MimeType have no default, and the
 * other strings default to empty.
 */
namespace VeldaVo.Control
{
    public class MediaInfo
    {
        public string Url { get; set; }
        public string Title { get; set; } = "";
        public string Description { get; set; } = "";
        public string MimeType { get; set; }
        public string MediaId { get; set; } = "";
        public string SenderId { get; set; } = "";
    }
}
