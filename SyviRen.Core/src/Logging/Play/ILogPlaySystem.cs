/*
 * Declares play logging: start with a KaraokePlayInfo, stop, or log a full song.
 */
using Communication.Galaxie.Model;

namespace SyviRen.Core.Logging.Play
{
    public interface ILogPlaySystem
    {
        void LogFullSong(KaraokePlayInfo songInfo);
        void StartLog(KaraokePlayInfo songInfo);
        void StopLog();
    }
}
