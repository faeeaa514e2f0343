/*
 * Makes the abstract KaraokeBaseSongList concrete without adding any members.
 */
namespace Communication.Galaxie.Model
{
    public class KaraokeFilteredListInfo : KaraokeBaseSongList
    {
    }
}
