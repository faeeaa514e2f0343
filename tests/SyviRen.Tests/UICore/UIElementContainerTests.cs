/*
 * Checks the UI framework's element tree and click handling against the fake provider. It covers a
 * child moving between containers and being released on disposal, the click debounce shared by
 * elements, and a home-page section delegate showing its last section.
 */
using System;
using System.Linq;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.Core;
using SyviRen.Core.Delegate;
using SyviRen.Core.View.HomeCollectionViews;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Xunit;

namespace SyviRen.Tests.UICore
{
    public class UIElementContainerTests
    {
        public UIElementContainerTests()
        {
            FakeProvider.Install();
        }

        [Fact]
        public void AddingAChildToAnotherContainerMovesItAndDisposingAContainerDisposesItsChildren()
        {
            var first = new UIElementAbsoluteContainer();
            var second = new UIElementAbsoluteContainer();
            var child = new UIElement();

            first.AddChild(child);
            // Adding to the second container takes the child out of the first, so an element has
            // one parent at a time.
            second.AddChild(child);

            Assert.Equal(0, first.ChildCount);
            Assert.Same(child, second.GetChild(0));
            Assert.Same(second, child.Parent);

            second.Dispose();
            Assert.Null(child.Parent);
            // A disposed element has released its implementors and reads as gone.
            Assert.Equal(Cyrodor.UI.Core.API.Property.Interface.Visibility.Gone, child.Visibility);
        }

        [Fact]
        public void AClickWithinTheDebounceDelayIsDroppedUntilTheGateReopens()
        {
            int clicks = 0;
            UIElement.ExecuteAction = true;
            // Both fake lists are static and shared, so they are cleared first; that makes indexes
            // 0 and 1 the click handlers of a and b, and Single() the one action this test posts.
            Fake.Clicks.Clear();
            Fake.Posted.Clear();
            var a = new UIElement();
            var b = new UIElement();
            a.SetClickAction(() => clicks++);
            b.SetClickAction(() => clicks++);
            Action tapA = Fake.Clicks[0], tapB = Fake.Clicks[1];

            tapA();
            // b's tap falls inside the delay opened by a's tap, so the debounce spans elements and
            // not just one.
            tapB();
            Assert.Equal(1, clicks);

            // Running the posted action reopens the gate; after it, b's tap counts.
            Fake.Posted.Single()();
            tapB();
            Assert.Equal(2, clicks);
        }

        [Fact]
        public void AMyKaraokePageWithMoreThanTwentySectionsShowsTheLastOne()
        {
            DeviceUtils.InitIsTablet(false);
            var page = new PageCollection { SectionList = Enumerable.Range(0, 21).Select(i => new Section { SectionType = SectionType.Link, Label = "Mixes " + i }).ToList() };
            var sections = new MyKaraokeCollectionDelegate((IFavoriteManager) Fake.Create(typeof(IFavoriteManager)), (IViewPoolFactory) Fake.Create(typeof(IViewPoolFactory))) { PageCollection = page };
            var view = (CategoryView) sections.GetView((int) SectionType.Link);

            // 21 sections take indexes 0 to 20, so position 20 is the last, and its label shows in
            // upper case.
            sections.UpdateView(view, (int) SectionType.Link, 20);

            Assert.Equal("MIXES 20", view.CategoryTitle.Title);
        }
    }
}
