/*
 * Defines the onboarding pager. InitOnboarding receives the ordered list of OnboardingType pages,
 * SetPageIndex moves between them with or without animation, and OnPageChanged reports the new
 * index. OnboardingInfo bundles a background gradient, a type, a resource name and text.
 */
using System;
using System.Collections.Generic;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.View;

namespace SyviRen.Core.Controller.Login
{
    public enum OnboardingType
    {
        Browse,
        SongQueue,
        Registration,
        Upgrade,
        UpgradeFree
    }

    public struct OnboardingInfo {
        public GradientInfo Background;
        public OnboardingType OnboardingType;
        public string Resource;
        public string Text;
    }

    public interface IOnboardingView : IViewHolder
    {
        /// <summary>
        /// Read-only; pages change only through SetPageIndex or the view itself.
        /// </summary>
        int PageIndex { get; }

        event Action<OnboardingCommand> OnCommand;
        event Action<int> OnPageChanged;

        void InitOnboarding(List<OnboardingType> pageList);
        void SetPageIndex(int index, bool animated);
    }
}
