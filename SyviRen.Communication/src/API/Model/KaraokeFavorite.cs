/*
 * Data models for karaoke song lists, party mixes, playback details, paged results, page sections
 * and server info, mostly deriving from DataModel. Collection properties are created in
 * constructors or initializers, so a new instance starts with empty lists rather than null ones.
 * Several lists are get-only, so callers fill them in place instead of replacing them.
 * PaginatedList and PaginatedListItem restrict their setters, so only this assembly fills paging
 * state, and only the Data setter derives DataType and Id. SectionItem equality compares members
 * by reference, which decides how copies from KaraokeSong.GetShallowCopy compare.
 */
using System;
using System.Collections.Generic;
using GradientInfo = Cyrodor.UI.Core.API.Graphic.GradientInfo;
using ISKListItem = Cyrodor.UI.Core.API.Utils.Base.ISKListItem;
using ISKItem = Cyrodor.UI.Core.API.Utils.Base.ISKItem;

namespace SyviRen.Communication.API.Model
{
    /// <summary>
    /// Unlike KaraokeBaseSongList, this has a StartLetter and no SongCount, and it does not derive
    /// from DataModel.
    /// </summary>
    public class KaraokeArtistFilteredList : ISKListItem
    {
        public GradientInfo Gradient { get; set; }
        public string HeaderImage { get; set; }
        public string HomeImage { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public string StartLetter { get; set; }
        public SKItemType Type { get; set; }
    }

    public abstract class KaraokeBaseSongList : DataModel, ISKListItem
    {
        public GradientInfo Gradient { get; set; }
        public string HeaderImage { get; set; }
        public string HomeImage { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public int SongCount { get; set; }
        public SKItemType Type { get; set; }
    }

    public class KaraokeFilteredListInfo : KaraokeBaseSongList
    {
    }

    public class KaraokePartyMix : KaraokeBaseSongList
    {
        public KaraokePartyMix()
        {
            SongList = new List<KaraokeSong>();
        }

        /// <summary>
        /// Created in the constructor and get-only, so it is never null and is filled in place.
        /// </summary>
        public List<KaraokeSong> SongList { get; }
    }

    public class KaraokePartyMixList : DataModel
    {
        public KaraokePartyMixList()
        {
            KaraokePartyMixes = new List<KaraokePartyMix>();
        }

        public IList<KaraokePartyMix> KaraokePartyMixes { get; }
    }

    public class KaraokePlayInfo : DataModel
    {
        public KaraokePlayInfo()
        {
            // These two lists start empty but have public setters, so unlike the get-only lists
            // elsewhere they can later be replaced or set to null.
            AvailableMix = new List<KaraokeMixType>();
            AvailableTheme = new List<KaraokeThemeType>();
        }

        public KaraokeAssetAccess AssetAccess { get; set; }
        public List<KaraokeMixType> AvailableMix { get; set; }
        public List<KaraokeThemeType> AvailableTheme { get; set; }
        public int DurationInSec { get; set; }
        public KaraokeMixType MixType { get; set; }
        public KaraokeMixType MixTypeRequested { get; set; }
        public string PlayLink { get; set; }
        public string SongId { get; set; }
        public KaraokeThemeType ThemeType { get; set; }
        public KaraokeThemeType ThemeTypeRequested { get; set; }
    }

    public class KaraokeSong : DataModel, ISKItem
    {
        public string ArtistDisplay { get; set; }
        public KaraokeAssetAccess AssetAccess { get; set; }
        public string CoverMedium { get; set; }
        public string CoverSmall { get; set; }
        public long Duration { get; set; }
        public string Genre { get; set; }
        public bool HasLeadVocals { get; set; }
        public string ID { get; set; }

        public string Key { get; set; }
        public LikeStatus LikeStatus { get; set; }

        public string Name { get; set; }

        public SKItemType Type { get; set; }
        public string Year { get; set; }

        /// <summary>
        /// MemberwiseClone copies every backing field. Value-type members such as Duration and
        /// HasLeadVocals are duplicated, while reference-type members are shared with the original.
        /// Because the copy is a new instance, SectionItem.Equals treats it as a different song.
        /// </summary>
        public KaraokeSong GetShallowCopy()
        {
            return (KaraokeSong) MemberwiseClone();
        }
    }

    public class KaraokeSongList : DataModel
    {
        public List<KaraokeSong> KaraokeSongs { get; } = new List<KaraokeSong>();
    }

    public class LinkItem : DataModel
    {
        public string Label { get; set; }
        public string SectionItemID { get; set; }
        public string UrlImage { get; set; }
        public string UrlLink { get; set; }
    }

    public class PageCollection : DataModel
    {
        public PageCollection()
        {
            SectionList = new List<Section>();
        }

        public string Label { get; set; }
        public IList<Section> SectionList { get; set; }
    }

    /// <summary>
    /// Paging state has internal setters, Items has a private setter and Token is internal. Outside
    /// code can read a page, but only this assembly fills it.
    /// </summary>
    public class PaginatedList : DataModel
    {
        public PaginatedList()
        {
            Items = new List<PaginatedListItem>();
        }

        public virtual int CurrentPage { get; internal set; }
        public virtual bool HasNext { get; internal set; }
        public virtual bool HasPrevious { get; internal set; }
        public virtual IList<PaginatedListItem> Items { get; private set; }
        public virtual int NbrResult { get; internal set; }

        /// <summary>
        /// Copies the paging fields and Token, then adds each item to the new Items list. Adding to
        /// or removing from the clone's list leaves the source unchanged, but both lists hold the
        /// same PaginatedListItem objects.
        /// </summary>
        public PaginatedList Clone()
        {
            PaginatedList paginatedList = new PaginatedList();
            paginatedList.CurrentPage = CurrentPage;
            paginatedList.HasNext = HasNext;
            paginatedList.HasPrevious = HasPrevious;
            paginatedList.NbrResult = NbrResult;
            paginatedList.Token = Token;
            foreach (PaginatedListItem item in Items)
            {
                paginatedList.Items.Add(item);
            }

            return paginatedList;
        }

        internal virtual string Token { get; set; }
    }

    public class PaginatedListCollection : DataModel
    {
        public PaginatedListCollection()
        {
            Lists = new List<PaginatedList>();
        }

        public ICollection<PaginatedList> Lists { get; private set; }
    }

    public class PaginatedListItem : DataModel
    {
        private DataModel data;

        /// <summary>
        /// Write-once: the first assignment stores the value and, for an exact Artist or
        /// KaraokeSong type, sets DataType and Id from it; later assignments are silently ignored.
        /// The check is type equality, so a subclass of either type, or any other model, is stored
        /// with DataType left at Artist and Id null. Assigning null while unset throws from
        /// value.GetType().
        /// </summary>
        public virtual DataModel Data
        {
            get => data;
            set
            {
                if (data == null)
                {
                    Type type = value.GetType();

                    if (typeof(Artist) == type)
                    {
                        DataType = DataType.Artist;
                        Id = ((Artist) (object) value).Id;
                    }
                    else if (typeof(KaraokeSong) == type)
                    {
                        DataType = DataType.KaraokeSong;
                        Id = ((KaraokeSong) (object) value).ID;
                    }

                    data = value;
                }
            }
        }

        public virtual DataType DataType { get; private set; }
        public virtual HistoryItem History { get; internal set; }
        public virtual string Id { get; private set; }
    }

    public class Resource : DataModel
    {
        public string Id { get; set; }
        public IList<Image> Images { get; } = new List<Image>();

        public int Version { get; set; }
    }

    public class SearchResultCollection : DataModel
    {
        public IList<PaginatedList> PaginatedLists { get; } = new List<PaginatedList>();

        public void AddPaginatedList(PaginatedList aPaginatedList)
        {
            PaginatedLists.Add(aPaginatedList);
        }

        public void ClearPaginatedLists()
        {
            PaginatedLists.Clear();
        }
    }

    public class Section : DataModel
    {
        public Section()
        {
            SectionItems = new List<SectionItem>();
        }

        public bool IsForceAlwaysInvisible { get; set; }
        public bool IsForceAlwaysVisible { get; set; }
        public bool IsRefreshable { get; set; }
        public bool IsScrollable { get; set; }
        public string ItemType { get; set; }
        public string Label { get; set; }
        public string LinkLabel { get; set; }
        public string SectionID { get; set; }
        public IList<SectionItem> SectionItems { get; set; }
        public SectionType SectionType { get; set; }
        public bool ItemsTruncated { get; set; }
        public string UrlLink { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// The getter is private, so other code can install a reload callback but cannot read it.
        /// </summary>
        public Action<Section> ReloadAction { private get; set; }

        /// <summary>
        /// Passes this section to the installed callback and does nothing when none is set.
        /// </summary>
        public void Reload()
        {
            ReloadAction?.Invoke(this);
        }
    }

    public class SectionItem : DataModel
    {
        public HeroBannerItem HeroBanner { get; set; }
        public string ItemType { get; set; }
        public SKItemType Type { get; set; }
        public KaraokeSong KaraokeSong { get; set; }
        public LinkItem LinkItem { get; set; }

        /// <summary>
        /// Equal only when both items share the same HeroBanner, LinkItem and KaraokeSong instances
        /// (or both are null) and have equal ItemType strings; Type is not compared. Two items
        /// holding separate but identical songs, such as one from GetShallowCopy, are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is SectionItem sItem)
            {
                return ReferenceEquals(HeroBanner, sItem.HeroBanner) && ItemType == sItem.ItemType && ReferenceEquals(LinkItem, sItem.LinkItem) && ReferenceEquals(KaraokeSong, sItem.KaraokeSong);
            }

            return false;
        }

        /// <summary>
        /// Hashes the same four members that Equals compares, so equal items get equal hashes. Each
        /// step multiplies by 397 and XORs the next hash, with null counting as 0, and unchecked
        /// lets overflow wrap. Example: with only ItemType set, the result is hash(ItemType) ×
        /// 157609, wrapped to 32 bits.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = HeroBanner?.GetHashCode() ?? 0;
                hashCode = (hashCode * 397) ^ (ItemType != null ? ItemType.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (LinkItem != null ? LinkItem.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (KaraokeSong != null ? KaraokeSong.GetHashCode() : 0);
                return hashCode;
            }

        }
    }

    public class SectionItemList : DataModel
    {
        public SectionItemList()
        {
            SectionItems = new List<SectionItem>();
        }

        public bool ItemsTruncated { get; set; }
        public IList<SectionItem> SectionItems { get; set; }
        public Section Section { get; set; }
    }

    public class ServerInfo : DataModel
    {
        public string Name { get; set; }
        public DateTime ServerNow { get; set; }
        public string Version { get; set; }
    }
}
