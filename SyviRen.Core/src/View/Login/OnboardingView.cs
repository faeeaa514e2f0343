/*
 * Hosts the onboarding pages in a full-size horizontal collection that snaps one page at a time
 * and gets its pages and elements from OnboardingCollectionDelegate. PageIndex follows both user
 * swipes, reported through OnSnap, and programmatic moves made by SetPageIndex, and each change is
 * announced through OnPageChanged. Page commands arrive through the delegate: Next becomes a move
 * to the following page, or Done on the last page, and every other command is passed on through
 * OnCommand. InitOnboarding and SetPageIndex use the collection, which exists only after
 * CreateViewContent has run.
 */
using System;
using System.Collections.Generic;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.View.Login;

public class OnboardingView : LoadView, IOnboardingView
{
    private OnboardingCollectionDelegate collectionDelegate = new OnboardingCollectionDelegate();
    private CollectionElement stepCollection;
    
    public int PageIndex { get; private set; }
    
    public event Action<OnboardingCommand> OnCommand = command => { };
    public event Action<int> OnPageChanged = index => { };

    /// <summary>
    /// Ignores the current index and any index at or beyond the page count. The index and event are
    /// updated before the scroll starts.
    /// </summary>
    public void SetPageIndex(int index, bool animated)
    {
        if (PageIndex != index && index < collectionDelegate.Data.Count)
        {
            PageIndex = index;
            OnPageChanged(PageIndex);
            stepCollection.ScrollToPosition(PageIndex, animated);
        }
    }

    public void InitOnboarding(List<OnboardingType> pageList)
    {
        collectionDelegate.Data = pageList;
        stepCollection.Reload();
    }

    protected override void CreateViewContent()
    {
        stepCollection = new CollectionElement
        {
            CollectionType = CollectionType.ListHorizontal,
            BackgroundColor = Color.BLUE,
            InitialPrefetchItemCount = 0,
            HasStableIds = true,
            HeightMode = SizeMode.MatchParent,
            WidthMode = SizeMode.MatchParent,
            SnappingMode = SnappingMode.SinglePage,
            CollectionDelegate = collectionDelegate
        };
        collectionDelegate.OnCommand += OnElementCommand;
        stepCollection.OnSnap = OnSnap;
        // The collection opens at the current PageIndex, which is 0 unless it was changed earlier.
        stepCollection.InitialPosition = PageIndex;
        View.AddChild(stepCollection);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Detaches every built element's handler and clears the delegate's subscribers,
            // including OnElementCommand.
            collectionDelegate.Dispose();
        }
        
        base.Dispose(disposing);
    }

    /// <summary>
    /// With 3 pages, Next on page 2 gives a next index of 3, which equals the count, so Done is
    /// raised. On page 0, Next scrolls to page 1 with animation.
    /// </summary>
    private void OnElementCommand(OnboardingCommand command)
    {
        if (command == OnboardingCommand.Next)
        {
            var nextIndex = PageIndex + 1;
            if (nextIndex == collectionDelegate.Data.Count)
            {
                OnCommand(OnboardingCommand.Done);
            }
            else
            {
                SetPageIndex(nextIndex, true);
            }
        }
        else
        {
            OnCommand(command);
        }
    }
    
    /// <summary>
    /// A snap sets the index and raises OnPageChanged without comparing it to the previous index,
    /// unlike SetPageIndex.
    /// </summary>
    private void OnSnap(int index)
    {
        PageIndex = index;
        OnPageChanged(index);
    }

    protected override ILoadingBehaviourStyle LoaderStyle { get; } = LoadingStyle.WhiteLoaderOnBlackBackground;
}
