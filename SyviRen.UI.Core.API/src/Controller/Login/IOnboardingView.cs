/*
 * Defines the onboarding commands and the paged onboarding view. The view is built from an ordered
 * list of page types, jumps to an index with or without animation, and reports commands and page
 * changes.
 */
using Cyrodor.UI.Core.API.View;
using System;
using System.Collections.Generic;


namespace SyviRen.UI.Core.API.Controller.Login
{
    public enum OnboardingCommand
    {
        Next,
        Upgrade,
        Register,
        Done
    }

    public interface IOnboardingView : IViewHolder, IDisposable
    {
        void InitOnboarding(List<OnboardingType> pageList);
        void SetPageIndex(int index, bool animated);
        int PageIndex { get; }
        event Action<OnboardingCommand> OnCommand;
        event Action<int> OnPageChanged;
    }
}
