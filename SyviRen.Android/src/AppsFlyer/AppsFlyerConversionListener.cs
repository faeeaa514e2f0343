/*
 * Receives AppsFlyer attribution callbacks from a Java binding and turns them into log entries.
 * Install conversion data is logged at most once per install. A flag loaded from user preferences
 * gates it, is set in memory before queueing, and is persisted only when the batch logger reports
 * success. App-open attribution data is logged on every call that carries more than one entry,
 * without that gate. Both paths pick selected keys into typed fields and also attach the full
 * dictionary as JSON, while failures from either callback go to the error logger with their own
 * error type.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Communication.AppServer;
using Communication.AppServer.ServerLogs;
using Communication.ErrorLogger;
using Communication.ErrorLogger.ErrorLogs;
using Java.Interop;
using Java.Lang;
using MobileAPI.Additions.Model;
using MobileAPI.Api;
using Newtonsoft.Json;
using Cyrodor.UI.Core.API.Utils;
using AppsFlyerConversionListenerWrapper = Com.Cyrodor.Musicnativebindingandroidlib.AppsflyerProxy.IAppsFlyerConversionListener;

namespace SyviRen.Android.AppsFlyer;

public class AppsFlyerConversionListener : Java.Lang.Object, AppsFlyerConversionListenerWrapper, IJavaObject, IDisposable, IJavaPeerable
{
    private readonly IBatchLogDataLakeApiWithQueue batchLogger;

    private readonly IPhoenixLogger phoenixLogger;

    private readonly IUserPreference userPreference;

    /// <summary>
    /// Mirrors the persisted preference. If a queued send fails, the preference stays false, so the
    /// next launch reloads false and can send again.
    /// </summary>
    private bool installDataSent;

    public AppsFlyerConversionListener(IAppServerFactory appServerFactory, IPhoenixLogger phoenixLogger, IUserPreference userPreference)
    {
        batchLogger = appServerFactory.GetApi<IBatchLogDataLakeApiWithQueue, BatchLogDataLakeApi>();
        this.phoenixLogger = phoenixLogger ?? throw new ArgumentNullException("phoenixLogger");
        this.userPreference = userPreference ?? throw new ArgumentNullException("userPreference");
        installDataSent = userPreference.GetBool("AppsFlyerConversionDataSent", defaultValue: false);
    }

    public void OnAppOpenAttribution(IDictionary<string, string> attributionDataDictionary)
    {
        // Requires more than one entry, so a dictionary with a single key, or none, is not logged.
        if (attributionDataDictionary.Count > 1)
        {
            LogRetargetingData(attributionDataDictionary);
        }
    }

    public void OnAttributionFailure(string error)
    {
        LogError("OnAppOpenAttributionFailure", error);
    }

    public void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> installDataDictionary)
    {
        LogInstallData(installDataDictionary);
    }

    public void OnConversionDataFail(string error)
    {
        LogError("OnConversionDataRequestFailure", error);
    }

    private void LogError(string errorType, string error)
    {
        LogAppsFlyerError logInfo = new LogAppsFlyerError
        {
            ErrorType = errorType,
            FailureReason = error
        };
        phoenixLogger.Log(logInfo);
    }

    private void LogInstallData(IDictionary<string, Java.Lang.Object>? installDataDictionary)
    {
        // Skips the send when it already happened, or when there is nothing to log because the
        // dictionary is null or empty.
        if (installDataSent || installDataDictionary == null || installDataDictionary.Count <= 0)
        {
            return;
        }
        // Set before queueing, so a second callback that arrives while the log is pending does not
        // queue a duplicate.
        installDataSent = true;
        installDataDictionary.TryGetValue("media_source", out var mediaSource);
        installDataDictionary.TryGetValue("is_first_launch", out var isFirstLaunch);
        installDataDictionary.TryGetValue("af_dp", out var deepLink);
        installDataDictionary.TryGetValue("af_status", out var status);
        installDataDictionary.TryGetValue("campaign", out var campaign);
        installDataDictionary.TryGetValue("click_time", out var clickTime);
        installDataDictionary.TryGetValue("install_time", out var installTime);
        installDataDictionary.TryGetValue("is_retargeting", out var isRetargeting);
        installDataDictionary.TryGetValue("is_fb", out var isFacebook);
        installDataDictionary.TryGetValue("ad_id", out var adId);
        // Campaign id falls back to campaign_id when af_c_id is absent or null. For example,
        // {campaign_id: 42} yields 42, while {af_c_id: 7, campaign_id: 42} yields 7.
        installDataDictionary.TryGetValue("af_c_id", out var campaignId);
        if (campaignId == null)
        {
            installDataDictionary.TryGetValue("campaign_id", out campaignId);
        }
        installDataDictionary.TryGetValue("af_adset", out var adSet);
        installDataDictionary.TryGetValue("af_adset_id", out var adSetId);
        installDataDictionary.TryGetValue("af_keywords", out var keywords);
        installDataDictionary.TryGetValue("utm_cyrodor_id", out var cyrodorId);
        // Copies every entry, not only the picked keys, into the JSON payload. Java values are
        // converted with ToString, and null values stay null.
        Dictionary<string, string?> dictionary = new Dictionary<string, string?>(installDataDictionary.Count);
        foreach (string key in installDataDictionary.Keys)
        {
            dictionary.Add(key, installDataDictionary[key]?.ToString());
        }
        string objectJson = JsonConvert.SerializeObject(dictionary);
        // Each picked Java value becomes its string form, or null when its key was missing.
        LogAppsFlyerAttribution log = new LogAppsFlyerAttribution(cyrodorId?.ToString(), deepLink?.ToString(), status?.ToString(), campaign?.ToString(), clickTime?.ToString(), installTime?.ToString(), isFirstLaunch?.ToString(), isRetargeting?.ToString(), mediaSource?.ToString(), isFacebook?.ToString(), adId?.ToString(), campaignId?.ToString(), adSet?.ToString(), adSetId?.ToString(), keywords?.ToString(), objectJson);
        // The callback persists the sent flag only when queueing completes with no exception.
        batchLogger.QueueLog(log, delegate (System.Exception? exception)
        {
            if (exception == null)
            {
                IUserPreferenceEditor userPreferenceEditor = userPreference.Edit();
                userPreferenceEditor.SetBool("AppsFlyerConversionDataSent", value: true);
                userPreferenceEditor.ApplyChanges();
            }
        });
    }

    private void LogRetargetingData(IDictionary<string, string> attributionDataDictionary)
    {
        attributionDataDictionary.TryGetValue("utm_cyrodor_id", out var cyrodorId);
        attributionDataDictionary.TryGetValue("af_dp", out var deepLink);
        attributionDataDictionary.TryGetValue("af_web_dp", out var webDeepLink);
        attributionDataDictionary.TryGetValue("campaign", out var campaign);
        attributionDataDictionary.TryGetValue("media_source", out var mediaSource);
        attributionDataDictionary.TryGetValue("is_retargeting", out var isRetargeting);
        attributionDataDictionary.TryGetValue("af_adset", out var adSet);
        attributionDataDictionary.TryGetValue("af_adset_id", out var adSetId);
        Dictionary<string, string?> dictionary = new Dictionary<string, string?>(attributionDataDictionary.Count);
        foreach (string key in attributionDataDictionary.Keys)
        {
            // Values are already strings here, so they are copied as they are.
            dictionary.Add(key, attributionDataDictionary[key]);
        }
        string objectJson = JsonConvert.SerializeObject(dictionary);
        LogAppsFlyerRetargeting log = new LogAppsFlyerRetargeting(cyrodorId, deepLink, webDeepLink, campaign, mediaSource, isRetargeting, adSet, adSetId, objectJson);
        // No completion callback is passed, so retargeting logs are neither deduplicated nor
        // tracked.
        batchLogger.QueueLog(log, null);
    }
}
