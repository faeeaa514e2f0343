// Stand-in for the program's backend (Galaxie and the MobileAPI): the catalogue it serves, read from catalogue.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GalaxieServer
{
    public sealed class Catalogue
    {
        public List<FilterValue> Genres { get; set; } = new List<FilterValue>();
        public List<FilterValue> Eras { get; set; } = new List<FilterValue>();
        public List<FilterValue> Languages { get; set; } = new List<FilterValue>();
        public List<ArtistData> Artists { get; set; } = new List<ArtistData>();
        public List<SongData> Songs { get; set; } = new List<SongData>();
        public List<PartyMixData> PartyMixes { get; set; } = new List<PartyMixData>();
        public Dictionary<string, PageData> Pages { get; set; } = new Dictionary<string, PageData>();
        public List<string> FilterColors { get; set; } = new List<string>();
        public string Faq { get; set; }
        public string PrivacyPolicy { get; set; }
        public string TermsAndConditions { get; set; }
        public List<ContactCategory> ContactUsCategories { get; set; } = new List<ContactCategory>();
        public string PreferenceCenterUrl { get; set; }
        public int SongQueueLimit { get; set; }
        public int SessionMinutes { get; set; } = 60;
        public string ServerVersion { get; set; }
        public string Environment { get; set; }
        public List<ProductData> Products { get; set; } = new List<ProductData>();
        public List<AccountData> Accounts { get; set; } = new List<AccountData>();
        /// <summary>The features each plan grants (Guest, BasicFree...), by name, with their settings.</summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, string>>> PlanFeatures { get; set; } = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        public JsonObject ApplicationConfig { get; set; } = new JsonObject();
        public JsonObject LatestVersion { get; set; } = new JsonObject();

        public static Catalogue Load(string path)
        {
            return JsonSerializer.Deserialize<Catalogue>(File.ReadAllText(path),
                new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }
    }

    /// <summary>A genre (Id), an era or a language (Code), with its label.</summary>
    public sealed class FilterValue
    {
        public string Id { get; set; }
        public string Code { get; set; }
        public string Label { get; set; }
    }

    public sealed class ArtistData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Biography { get; set; }
    }

    public sealed class SongData
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Genre { get; set; }
        public int Year { get; set; }
        public string Language { get; set; }
        public string Key { get; set; }
        public int DurationSec { get; set; }
        public int Popularity { get; set; }
        public DateTime Added { get; set; }
        /// <summary>"Showcase" songs play in full for everyone, "InSubscription" ones only for a subscriber.</summary>
        public string Access { get; set; }
        /// <summary>A line of the song's lyrics, searched by a lyrics search.</summary>
        public string Lyrics { get; set; }
    }

    public sealed class PartyMixData
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Direction { get; set; }
        public List<string> Colors { get; set; } = new List<string>();
        public List<string> Songs { get; set; } = new List<string>();
    }

    public sealed class PageData
    {
        public string Label { get; set; }
        public List<SectionData> Sections { get; set; } = new List<SectionData>();
    }

    /// <summary>A home page section: fixed link items, or the Count first songs by "popularity" or "added".</summary>
    public sealed class SectionData
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string ItemType { get; set; }
        public bool Refreshable { get; set; }
        public List<LinkData> Items { get; set; } = new List<LinkData>();
        public string Songs { get; set; }
        public int Count { get; set; }
    }

    public sealed class LinkData
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string Link { get; set; }
        public string Image { get; set; }
    }

    public sealed class ContactCategory
    {
        public string Key { get; set; }
        public string Text { get; set; }
    }

    public sealed class ProductData
    {
        public string Name { get; set; }
        public long DurationSec { get; set; }
        public long TrialSec { get; set; }
    }

    public sealed class AccountData
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
