/*
 * Declares the app's central navigation entry point. It exposes the navigation controller and the
 * tab menu controller, and offers methods to move between screens, open web pages, external links,
 * the store and email, and restart the app. Most content screens are reached with string
 * identifiers such as artist IDs or filter values, not model objects.
 */
using System;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Filter;
using Cyrodor.UI.Core.API.Controller;

namespace SyviRen.Core.Navigation
{
    public interface ICommandManager
    {
        ICyrodorNavigationController NavigationController { get; }

        TabMenuController TabMenuController { get; }

        void EmailPrivacyPolicy();
        void EmailSupport();

        /// <summary>
        /// This overload takes an explicit address, subject and body plus an Action callback; the
        /// parameterless overload takes none of these.
        /// </summary>
        void EmailSupport(string address, string subject, string body, Action emailSentCallback);

        void GoBackToRoot();

        void GoToCommunicationPreferencesPage(string url);
        
        void GoToDeleteAccount(string url);

        void GoToExternalLink(string url);

        void GoToIosManageSubscription();

        void GoToStore();
        
        void GoToUrl(string url);
        
        void NavigateBack();
        
        /// <summary>
        /// The target is identified by a System.Type, so it is named by controller class rather
        /// than by instance.
        /// </summary>
        void NavigateBackToController(Type controllerType);
        
        void NavigateToAccountAndSettings();
        
        void NavigateToArtistBrowse(string artistID, string artistName);
        
        void NavigateToArtistFilteredList(string id);
        
        void NavigateToCommunicationPreferencesWebView(UserPreferenceCenterData prefCenterData);
        
        void NavigateToContactUsInfo(ContactUsGoBackPage goBackPage);
        
        void NavigateToDevSettings();
        
        void NavigateToEULA();
        
        void NavigateToFAQ();
        
        void NavigateToFilteredList(string genreFilter, string eraFilter, string languageFilter);

        void NavigateToLogsSettings();
        
        void NavigateToPartyMix(string id);
        
        void NavigateToPrivacy();
        
        /// <summary>
        /// When omitted, direction is default(AnimationDirection), the enum's zero value.
        /// </summary>
        void NavigateToSplash(AnimationDirection direction = default(AnimationDirection));
        
        void NavigateToTabMenu();
        
        /// <summary>
        /// Takes a ready controller instance, unlike the Navigate methods, which take only
        /// identifiers or nothing.
        /// </summary>
        void PushUnique(ISKController controller);

        void RedirectToHelpCenter();
        void RestartApp();
    }
}
