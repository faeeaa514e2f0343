/*
 * Supplies the pages of a horizontal onboarding collection, one page per OnboardingType in Data.
 * The type's integer value serves as both the item id and the view type, so GetView can turn it
 * back into a page type and build an OnboardingElement with the matching image, text and gradient.
 * Each built element's commands are forwarded through this delegate's OnCommand, and the element
 * is kept so Dispose can detach it. UpdateView then refreshes an element's page dots for its
 * position and the page count.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Settings;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View.Login;

public class OnboardingCollectionDelegate : ICollectionDelegate
{
    public List<OnboardingType> Data { get; set; } = new List<OnboardingType>();
    
    /// <summary>
    /// Starts with an empty handler so it can be invoked without a null check.
    /// </summary>
    public event Action<OnboardingCommand> OnCommand = command => { };

    /// <summary>
    /// Holds every element that GetView has built, so that Dispose can remove RaiseCommand from
    /// each one.
    /// </summary>
    private List<OnboardingElement> onboardingElements = new List<OnboardingElement>();
    
    public int Count => Data.Count;
    /// <summary>
    /// Reports one view type for each name declared in OnboardingType.
    /// </summary>
    public int ItemViewTypeCount => Enum.GetNames(typeof(OnboardingType)).Length;

    public void Dispose()
    {
        foreach (var element in onboardingElements)
        {
            element.OnCommand -= RaiseCommand;
        }

        // Resetting to an empty handler drops all outside subscribers, so any command raised after
        // Dispose reaches no one.
        OnCommand = command => { };
        onboardingElements.Clear();
    }

    private void RaiseCommand(OnboardingCommand command) => OnCommand(command);

    /// <summary>
    /// The id is the page's enum value, the same number that GetItemViewType returns.
    /// </summary>
    public int GetItemId(int position)
    {
        return (int) Data[position];
    }

    public CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
    {
        return new CollectionItemLayoutParams
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent
        };
    }

    public int GetItemViewType(int position)
    {
        return (int) Data[position];
    }

    /// <summary>
    /// The view type is cast back to a page type, and each case chooses the image, text and
    /// gradient for that page. The Browse page takes its image by brand. A value outside these
    /// cases leaves all three null, and the element constructor then throws for it.
    /// </summary>
    public IUIElement GetView(int itemViewType)
    {
        var isSellezo = AppType.Brand == AppBrand.SELLEZO;
        var pageType = (OnboardingType) itemViewType;
        string logoResource = null;
        string infoText = null;
        GradientInfo gradientInfo = null;
        switch (pageType)
        {
            case OnboardingType.Browse:
                logoResource = isSellezo ? Constants.Images.Onboarding1Sellezo : Constants.Images.Onboarding1Sk;
                infoText = Resources.Strings.OnboardingInfoFindSong;
                gradientInfo = OnboardingColors.GetInstance().Background1;
                break;
            case OnboardingType.SongQueue:
                logoResource = Constants.Images.Onboarding2;
                infoText = Resources.Strings.OnboardingInfoSongQueue;
                gradientInfo = OnboardingColors.GetInstance().Background2;
                break;
            case OnboardingType.Registration:
                logoResource = Constants.Images.Onboarding4;
                infoText = Resources.Strings.OnboardingInfoRegister;
                gradientInfo = OnboardingColors.GetInstance().Background4;
                break;
            case OnboardingType.Upgrade:
                logoResource = Constants.Images.Onboarding5;
                infoText = Resources.Strings.OnboardingInfoUpgrade;
                gradientInfo = OnboardingColors.GetInstance().Background5;
                break;
            // A null info text makes OnboardingElement show the subscription title and feature
            // list in place of a single line of text.
            case OnboardingType.UpgradeFree:
                logoResource = Constants.Images.Onboarding5;
                infoText = null;
                gradientInfo = OnboardingColors.GetInstance().Background5;
                break;
        }

        var element = new OnboardingElement(pageType, logoResource, infoText)
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent,
            GradientInfo = gradientInfo
        };
        // This forwards to the handlers OnCommand holds when a command is raised, so handlers
        // subscribed later also reach elements already built.
        element.OnCommand += RaiseCommand;
        // The list grows on every GetView call and is emptied only in Dispose.
        onboardingElements.Add(element);
        return element;
    }

    /// <summary>
    /// Views that are not OnboardingElement are left unchanged. For an element, the dots are
    /// rebuilt if the page count changed, and then the dot at this position is highlighted.
    /// </summary>
    public void UpdateView(IUIElement view, int itemViewType, int position)
    {
        if (view is OnboardingElement onboardingElement)
        {
            onboardingElement.UpdatePagerPosition(position, Data.Count);
        }
    }
}
