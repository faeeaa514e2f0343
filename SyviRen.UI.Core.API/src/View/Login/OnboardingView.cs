/*
 * Shows onboarding pages in a horizontal collection that snaps one item at a time, with the page
 * types held by a collection delegate. PageIndex changes through two paths: SetPageIndex for
 * programmatic moves, which also scrolls, and OnSnap when the user swipes, and both raise
 * OnPageChanged. Commands coming from the pages are filtered through OnElementCommand, which turns
 * Next into a page advance or into Done on the last page. CreateViewContent must run before
 * SetPageIndex or InitOnboarding, since both use the collection it creates.
 */
using SyviRen.UI.Core.API.Controller.Login;
using Cyrodor.UI.Core.API.Behavior.Style;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Language;
using Cyrodor.UI.Core.API.Presenter;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.View;
using System;
using System.Collections.Generic;

namespace SyviRen.UI.Core.API.View.Login
{
    public class OnboardingView: LoadView, IOnboardingView
    {
        #region Private Fields
        /// <summary>
        /// Owns the page list that drives the collection and is disposed with this view.
        /// </summary>
        private OnboardingCollectionDelegate collectionDelegate = new OnboardingCollectionDelegate();
        private CollectionElement stepCollection;
        #endregion

        #region Public Properties
        /// <summary>
        /// get already selected index
        /// </summary>
        public int PageIndex { get; private set; }
        #endregion

        #region Public Events
        public event Action<OnboardingCommand> OnCommand = new Action<OnboardingCommand>(_ => { });
        public event Action<int> OnPageChanged = new Action<int>(_ => { });
        #endregion

        #region Protected Properties
        // Return loader style from helper class
        protected override ILoadingBehaviourStyle LoaderStyle { get; } = Karaoke.UI.Core.API.Values.LoadingStyle.WhiteLoaderOnBlackBackground;
        #endregion

        #region Public Methods
        /// <summary>
        /// Change screen image by setting its index
        /// </summary>
        /// <param name="index">new index</param>
        /// <param name="animated">animate change?</param>
        public void SetPageIndex(int index, bool animated)
        {
            // Ignores a request for the current page or one at or past the page count, so no event
            // or scroll happens for those; OnPageChanged is raised before the scroll starts.
            if (PageIndex != index && index < collectionDelegate.Data.Count)
            {
                PageIndex = index;
                OnPageChanged.Invoke(PageIndex);
                stepCollection.ScrollToPosition(PageIndex, animated);
            }
        }

        /// <summary>
        /// Init Onboarding with OnboardingType list
        /// </summary>
        /// <param name="pageList">onboarding pages to display</param>
        public void InitOnboarding(List<OnboardingType> pageList)
        {
            // Replaces the page list and reloads the collection so it rebuilds its items from the
            // new list.
            collectionDelegate.Data = pageList;
            stepCollection.Reload();
        }
        #endregion

        #region Protected Methods
        protected override void CreateViewContent()
        {
            stepCollection = new CollectionElement()
            {
                CollectionType = CollectionType.HorizontalList,
                BackgroundColor = Color.BLUE,
                InitialPrefetchItemCount = 0,
                HasStableIds = true,
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.MatchParent,
                SnappingMode = SnappingMode.Item,
                CollectionDelegate = collectionDelegate
            };
            collectionDelegate.OnCommand += OnElementCommand;
            stepCollection.OnSnap = OnSnap;
            // Starts on whatever PageIndex holds when the content is created, which is 0 unless it
            // was changed earlier.
            stepCollection.InitialPosition = PageIndex;

            View.AddChild(stepCollection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The delegate is disposed only on an explicit Dispose, not from a finalizer path.
                collectionDelegate.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void OnElementCommand(OnboardingCommand command)
        {
            if (command == OnboardingCommand.Next)
            {
                int nextIndex = PageIndex + 1;
                // On the last page Next finishes instead of scrolling, e.g. 3 pages at index 2
                // gives nextIndex 3, equal to the count, so Done is raised.
                if (nextIndex == collectionDelegate.Data.Count)
                {
                    // Forward to presenter that this is a completed onboarding
                    OnCommand.Invoke(OnboardingCommand.Done);
                }
                else
                {
                    SetPageIndex(nextIndex, animated: true);
                }
            }
            else
            {
                // Register, Upgrade and any other command go to listeners unchanged.
                OnCommand.Invoke(command);
            }
        }

        private void OnSnap(int index)
        {
            // A swipe sets PageIndex directly without the checks in SetPageIndex, since the
            // collection has already moved.
            PageIndex = index;
            OnPageChanged.Invoke(index);
        }
        #endregion
    }
}
