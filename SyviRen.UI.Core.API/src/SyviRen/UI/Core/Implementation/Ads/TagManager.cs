/*
 * Resolves ad tag strings by key. In a non-production build, an enabled override saved on the
 * device comes first. Otherwise the value comes from tag data that is fetched once through
 * ITagManagerDataFetcher and then cached. GetString then fills in the correlator and language
 * placeholders. Overrides are loaded lazily from three defaults merged with the JSON in
 * AppSettings.OverrideAdUnit, handed out as copies, and written back by SaveTagOverride only when
 * their serialized JSON changes. The fetch is coordinated under lockObject so concurrent callers
 * share one task.
 */
using Newtonsoft.Json;
using SyviRen.Communication.API;
using SyviRen.Communication.API.Service;
using SyviRen.UI.Core.API;
using SyviRen.UI.Core.API.Ads;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using Cyrodor.UI.Core.API.Service;

namespace SyviRen.UI.Core.Implementation.Ads
{
  public class TagManager : ITagManager
  {
    /// <summary>
    /// GetString replaces every occurrence of this token with the milliseconds elapsed since local
    /// midnight.
    /// </summary>
    public const string PLACEHOLDER_CORRELATOR = "[CORRELATOR]";
    /// <summary>
    /// Replaced with the language code read from IAppParamsProvider when this TagManager was
    /// constructed.
    /// </summary>
    public const string PLACEHOLDER_LANGUAGE = "[LANGUAGE]";
    private const string DEFAULT_TEST_BANNER_ADS_AD_UNIT = "/YOUR_AD_NETWORK_CODE/app.test/";
    private const string DEFAULT_TEST_BANNER_DURATION = "5";
    private const string DEFAULT_TEST_VIDEO_URL = "https://pubads.g.doubleclick.net/gampad/ads?slotname=/124319096/external/ad_rule_samples&sz=640x480&ciu_szs=300x250&unviewed_position_start=1&output=xml_vast3&impl=s&env=vp&gdfp_req=1&ad_rule=0&vad_type=linear&vpos=preroll&pod=1&ppos=1&lip=true&min_ad_duration=0&max_ad_duration=30000&vrid=5776&cust_params=deployment%3Ddevsite%26sample_ar%3Dpreonly&url=https://developers.google.com/interactive-media-ads/docs/sdks/html5/tags&video_doc_id=short_onecue&cmsid=496&kfa=0&tfcd=0";
    /// <summary>
    /// Holds the fetcher, build information and settings; Dispose(true) disposes it.
    /// </summary>
    private readonly InstanceHolder instanceHolder = new InstanceHolder();
    private readonly AppSettings appSettings;
    private readonly IBuildInformation buildInformation;
    private readonly object lockObject = new object();
    private readonly ITagManagerDataFetcher dataFetcher;
    /// <summary>
    /// The fetch shared by concurrent InitData callers; null when no fetch is running and once a
    /// result has been stored.
    /// </summary>
    private Task<TagManagerData> initTask;
    /// <summary>
    /// Cached fetch result; once it is set, InitData returns at once and never fetches again.
    /// </summary>
    private TagManagerData tagData;
    /// <summary>
    /// Built lazily by LoadTagOverrideData and replaced by SaveTagOverride; null until one of them
    /// runs.
    /// </summary>
    private ImmutableDictionary<string, TagOverrideData> tagOverrideDictionary;
    /// <summary>
    /// Last JSON read from or written to AppSettings.OverrideAdUnit, compared in SaveTagOverride to
    /// skip redundant stores.
    /// </summary>
    private string tagOverrideJsonData;

    public TagManager(ITagManagerDataFetcher dataFetcher, IBuildInformation buildInformation, IAppParamsProvider appParamsProvider, AppSettings appSettings)
    {
      this.dataFetcher = this.instanceHolder.Hold(dataFetcher);
      this.buildInformation = this.instanceHolder.Hold(buildInformation);
      this.appSettings = this.instanceHolder.Hold(appSettings);
      // Read once here, so later changes in the provider do not reach GetString.
      this.LanguageCode = appParamsProvider.LanguageCode;
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    public async Task<string> GetString(string key)
    {
      // An enabled, non-empty override wins; only when GetOverrideKey returns null is the fetched
      // data awaited, which may start the network fetch and may throw if it fails.
      string tagValue = this.GetOverrideKey(key) ?? await this.GetTagData(key);
      // Null or empty values are returned unchanged, without placeholder substitution.
      if (string.IsNullOrEmpty(tagValue))
        return tagValue;

      // The correlator is the time of day in whole milliseconds: 13:00:00.250 gives 46800250, and
      // two calls in the same millisecond get the same value.
      tagValue = tagValue.Replace(TagManager.PLACEHOLDER_CORRELATOR, ((int)(DateTime.Now.TimeOfDay.TotalMilliseconds)).ToString());
      tagValue = tagValue.Replace(TagManager.PLACEHOLDER_LANGUAGE, this.LanguageCode);
      return tagValue;
    }

    public ImmutableDictionary<string, TagOverrideData> GetTagOverrideDictionaryCopy()
    {
      // Loading first means callers never receive a copy of a null dictionary.
      this.LoadTagOverrideData();
      return TagManager.DeepCopy(this.tagOverrideDictionary);
    }

    public bool SaveTagOverride(ImmutableDictionary<string, TagOverrideData> overrideDictionary)
    {
      // Compared before the field is replaced; the result tells the caller whether any enabled
      // override, or an enabled override's value, differs from what was in effect.
      bool overrideApiChangeNeeded = TagManager.CheckIfEnabledDataIsDifferent(this.tagOverrideDictionary, overrideDictionary);

      // Stored through DeepCopy, which builds a new TagOverrideData for each entry instead of
      // keeping the caller's dictionary.
      this.tagOverrideDictionary = TagManager.DeepCopy(overrideDictionary);

      string newTagOverrideJsonData = JsonConvert.SerializeObject(this.tagOverrideDictionary);

      // Settings are stored only when the JSON differs from the last known JSON, so saving
      // unchanged overrides again writes nothing.
      if (!newTagOverrideJsonData.Equals(this.tagOverrideJsonData))
      {
        this.tagOverrideJsonData = newTagOverrideJsonData;
        this.appSettings.OverrideAdUnit = this.tagOverrideJsonData;
        this.appSettings.StoreSettings();
      }

      return overrideApiChangeNeeded;
    }

    internal static ImmutableDictionary<string, TagOverrideData> MakeDefaultTagOverrideDictionary()
    {
      // All three defaults start disabled, so none affects GetString until one is enabled.
      ImmutableDictionary<string, TagOverrideData>.Builder dictionaryBuilder = ImmutableDictionary.CreateBuilder<string, TagOverrideData>();
      dictionaryBuilder.Add(TagNames.BANNER_ADS_DURATION_IN_SEC, new TagOverrideData { Enabled = false, TagName = TagNames.BANNER_ADS_DURATION_IN_SEC, TagValue = TagManager.DEFAULT_TEST_BANNER_DURATION });
      dictionaryBuilder.Add(TagNames.BANNER_TAG, new TagOverrideData { Enabled = false, TagName = TagNames.BANNER_TAG, TagValue = TagManager.DEFAULT_TEST_BANNER_ADS_AD_UNIT });
      dictionaryBuilder.Add(TagNames.VIDEO_TAG, new TagOverrideData { Enabled = false, TagName = TagNames.VIDEO_TAG, TagValue = TagManager.DEFAULT_TEST_VIDEO_URL });
      return dictionaryBuilder.ToImmutable();
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.instanceHolder.Dispose();
      }
    }

    private static bool CheckIfEnabledDataIsDifferent(IDictionary<string, TagOverrideData> oldDictionary, IDictionary<string, TagOverrideData> newDictionary)
    {
      // Both null gives false; exactly one null gives true.
      if (oldDictionary == null || newDictionary == null)
      {
        return !ReferenceEquals(oldDictionary, newDictionary);
      }

      // Only entries of the new dictionary are visited, and each is matched to an old entry by its
      // TagName.
      foreach (TagOverrideData data in newDictionary.Values)
      {
        if (oldDictionary.TryGetValue(data.TagName, out TagOverrideData oldData))
        {
          // Disabled entries count as unchanged whatever their value: old {enabled, "a"} and new
          // {enabled, "b"} differ, while two disabled entries with different values do not.
          if (oldData.Enabled == data.Enabled && (!data.Enabled || data.TagValue == oldData.TagValue))
          {
            continue;
          }

          return true;
        }

        // A new entry with no old counterpart matters only when it is enabled.
        if (data.Enabled)
        {
          return true;
        }
      }

      return false;
    }

    private static ImmutableDictionary<string, TagOverrideData> DeepCopy(IReadOnlyDictionary<string, TagOverrideData> dictionaryToCopy)
    {
      ImmutableDictionary<string, TagOverrideData>.Builder dictionaryBuilder =
        ImmutableDictionary.CreateBuilder<string, TagOverrideData>();
      // Keys are rebuilt from each entry's TagName rather than from the source key; Builder.Add
      // throws if two entries share a TagName.
      foreach (TagOverrideData data in dictionaryToCopy.Values)
      {
        dictionaryBuilder.Add(data.TagName, new TagOverrideData(data));
      }

      return dictionaryBuilder.ToImmutable();
    }

    private string GetOverrideKey(string key)
    {
      // Overrides apply only in non-production builds; in a production build this always returns
      // null.
      if (!this.buildInformation.IsProductionBuild)
      {
        this.LoadTagOverrideData();
        // The override needs Enabled and a non-empty TagValue; otherwise GetString falls back to
        // the fetched data.
        if (this.tagOverrideDictionary.TryGetValue(key, out TagOverrideData tagData)
            && tagData.Enabled && !string.IsNullOrEmpty(tagData.TagValue))
        {
          return tagData.TagValue;
        }
      }

      return null;
    }

    private async Task<string> GetTagData(string key)
    {
      await this.InitData();
      string tagValue = "";
      // If tagData or its Tags is null, the lookup is skipped and the empty string is returned.
      this.tagData?.Tags?.TryGetValue(key, out tagValue);
      return tagValue;
    }

    private async Task InitData()
    {
      Task<TagManagerData> initTask;
      // Under the lock, a stored result ends the method; otherwise at most one fetch is started,
      // and every concurrent caller awaits that same task.
      lock (this.lockObject)
      {
        if (this.tagData != null)
        {
          return;
        }

        if (this.initTask == null)
        {
          this.initTask = this.dataFetcher.Fetch();
        }

        initTask = this.initTask;
      }

      TagManagerData tagData;
      try
      {
        tagData = await initTask;
      }
      catch
      {
        // The task is cleared only if it is still the one that failed, so a newer fetch started by
        // another caller is kept; the exception is rethrown to the caller.
        lock (this.lockObject)
        {
          if (this.initTask == initTask)
          {
            this.initTask = null;
          }
        }

        throw;
      }

      lock (this.lockObject)
      {
        // When several callers await the same task, the first to finish stores the data and the
        // rest leave it in place.
        if (this.tagData == null)
        {
          this.tagData = tagData;
          // A failed fetch throws at the await and clears the task, so a later call fetches
          // again.
          this.initTask = null;
        }
      }
    }

    private void LoadTagOverrideData()
    {
      // Built once; later calls keep the loaded or the saved dictionary.
      if (this.tagOverrideDictionary == null)
      {
        Dictionary<string, TagOverrideData> savedOverrideDictionary = this.MakeTagOverrideDictionaryFromSavedData();
        // Only the three default keys are kept; saved entries under other keys are dropped.
        ImmutableDictionary<string, TagOverrideData> defaultOverrideDictionary = TagManager.MakeDefaultTagOverrideDictionary();
        foreach (KeyValuePair<string, TagOverrideData> kvPair in defaultOverrideDictionary)
        {
          // A saved entry is applied only when its TagValue is non-empty, so an empty saved value
          // keeps that default as it is.
          if (savedOverrideDictionary.TryGetValue(kvPair.Key, out TagOverrideData savedTagData) && !string.IsNullOrEmpty(savedTagData.TagValue))
          {
            kvPair.Value.ChangeDataFrom(savedTagData);
          }
        }

        this.tagOverrideDictionary = defaultOverrideDictionary;
      }
    }

    private Dictionary<string, TagOverrideData> MakeTagOverrideDictionaryFromSavedData()
    {
      // Keeping the raw JSON here lets SaveTagOverride skip a store when nothing changed.
      this.tagOverrideJsonData = this.appSettings.OverrideAdUnit;
      Dictionary<string, TagOverrideData> dictionaryFromJson = null;
      if (!string.IsNullOrEmpty(this.tagOverrideJsonData))
      {
        try
        {
          dictionaryFromJson = JsonConvert.DeserializeObject<Dictionary<string, TagOverrideData>>(this.tagOverrideJsonData);
        }
        catch (Exception)
        {
          // ignored. Settings json string was incorrectly formatted - defaults will be used
        }
      }

      // Empty settings, malformed JSON or a JSON null all give an empty dictionary, so the
      // defaults are used as they are.
      return dictionaryFromJson ?? new Dictionary<string, TagOverrideData>();
    }

    private string LanguageCode { get; }
  }
}
