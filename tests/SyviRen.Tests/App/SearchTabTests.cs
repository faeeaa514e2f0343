/*
 * Exercises search end to end; each test starts a fresh host process through SearchTab, which
 * skips the onboarding, opens the Search tab and taps the search field so that "type" fills it.
 * Results come from the backend after typing. Before asserting or tapping further, each test
 * therefore waits for a screen that quotes the query, or that shows the no-results text.
 */
using SyviRen.Core.Resources;
using Xunit;

namespace SyviRen.Tests.App
{
    /// <summary>The program on its Search tab, with the search field tapped.</summary>
    public sealed class SearchTab : HostProcess
    {
        public SearchTab()
        {
            for (var page = 0; page < 3; page++)
            {
                Send("tap " + Strings.SkipUpgradeText);
            }
            // The tab must be open before its field can be tapped, and the field must be focused
            // before the tests' "type" commands reach it.
            Send("tap " + Strings.SearchTitle);
            Send("tap " + Strings.SearchHint);
        }
    }

    public class SearchTabTests
    {
        [Fact]
        public void ASearchThatFindsNothingShowsTheNoResultsTexts()
        {
            using var program = new SearchTab();
            program.Send("type zzzz");
            // No result quotes the query here, so the wait is on the no-results text instead.
            var screen = program.WaitFor(Strings.FilterNoResults);

            Assert.Contains(Strings.NoDataLabelDefault, screen);
            Assert.Contains(Strings.FilterNoResults, screen);
        }

        [Fact]
        public void AWordOfASongsLyricsFindsItUnderLyrics()
        {
            using var program = new SearchTab();
            program.Send("type candle");
            // The results screen quotes the query, so the quoted word marks that results for this
            // query have arrived.
            var screen = program.WaitFor("\"candle\"");

            Assert.Contains(Strings.SearchSongLyrics, screen);
            Assert.Contains("VELVET NIGHTS", screen);
            // The word is only in the lyrics, so no song-title section appears.
            Assert.DoesNotContain(Strings.SearchSongTitle, screen);
        }

        [Fact]
        public void AnArtistFoundOpensItsSongsWhichItsSortOrders()
        {
            using var program = new SearchTab();
            program.Send("type Iron");
            program.WaitFor("\"Iron\"");
            // The artist's songs open in their first sort order, and the sort choices are read
            // from that list.
            var songs = program.Send("tap Iron Orchard");
            var sortChoices = program.Send("tap " + Strings.FilterSortingOrder);
            // Choosing the title order re-sorts the list, so its first song changes.
            var sorted = program.Send("tap " + Strings.FilterSongTitle);

            // The first line that is not an image's label is the first song.
            Assert.Equal("THUNDER ROAD HOME", songs.Find(line => !line.StartsWith("[")));
            // One artist's songs are not sorted by artist.
            Assert.Contains(Strings.FilterReleaseYear, sortChoices);
            Assert.DoesNotContain(Strings.FilterArtistName, sortChoices);
            // Find skips lines that start with "[", the image labels; if every line were one, Find
            // gives null and Equal fails.
            Assert.Equal("ORCHARD FIRE", sorted.Find(line => !line.StartsWith("[")));
        }

        [Fact]
        public void MoreUnderArtistsListsTheArtistsFoundAndOpensOne()
        {
            using var program = new SearchTab();
            // A one-letter query matches many artists, more than the Artists section shows, so its
            // header carries More.
            program.Send("type e");
            program.WaitFor("\"e\"");
            // The Artists header, with its More, opens all the artists found.
            var artists = program.Send("tap " + Strings.SearchArtistTitle);
            // This artist is tapped from the full list that More opened.
            var songs = program.Send("tap Lucie Maréchal");

            Assert.Contains("Grace Abernathy", artists);
            Assert.Contains("LA DERNIÈRE VALSE", songs);
        }
    }
}
