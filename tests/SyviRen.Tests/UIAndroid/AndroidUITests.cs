using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cyrodor.UI.Android.API;
using Cyrodor.UI.Android.API.Component.Factory;
using Cyrodor.UI.Android.API.Factory;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Xunit;

namespace SyviRen.Tests.UIAndroid
{
    /// <summary>
    /// The Android side of the UI framework (015) on the Android stand-in: the platform setup runs
    /// once, and each test puts its container and factories back in place.
    /// </summary>
    public class AndroidUITests
    {
        private static readonly Lazy<SimpleContainer> Container = new Lazy<SimpleContainer>(() =>
        {
            // The app's start tells the UI framework the device it runs on.
            DeviceUtils.InitIsTablet(false);
            DeviceUtils.InitPlatform(Platform.Android);
            var container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });
            ServiceLocator.SetServiceProvider(container);
            var application = new TestApplication();
            container.Register(() => new AndroidApplicationContext(application), Scope.Singleton);
            FactorySetup.Setup(container);
            return container;
        });

        public AndroidUITests()
        {
            Looper.PrepareMainLooper();
            var container = Container.Value;
            ServiceLocator.SetServiceProvider(container);
            ComponentImplementorFactory.Instance = new ComponentImplementorFactoryImp(container);
            typeof(LayoutImplementorFactory).GetProperty(nameof(LayoutImplementorFactory.Instance))
                .GetSetMethod(true).Invoke(null, new object[] { new LocatorLayoutFactory() });
            UIElement.ExecuteAction = true;
        }

        [Fact]
        public void AStackOfElementsShowsItsTextsAsChildViews()
        {
            var stack = new UIElementStackContainer { Orientation = Cyrodor.UI.Core.API.Property.Interface.Orientation.Vertical };
            stack.AddChild(new TextElement { Text = "Top songs" });
            stack.AddChild(new ButtonElement { Text = "Sing" });

            var root = (LinearLayout) stack.NativeElement;
            Assert.Equal(global::Android.Widget.Orientation.Vertical, root.Orientation);
            Assert.Equal(2, root.ChildCount);
            Assert.Equal("Top songs", ((TextView) root.GetChildAt(0)).Text);
            Assert.IsType<Button>(root.GetChildAt(1));
            Assert.Equal("Sing", ((TextView) root.GetChildAt(1)).Text);

            stack.RemoveChildAt(0);
            Assert.Equal(1, root.ChildCount);
            Assert.Equal("Sing", ((TextView) root.GetChildAt(0)).Text);
        }

        [Fact]
        public void ATapOnAButtonReachesItsClickActionAndAHiddenButtonTakesNone()
        {
            var clicks = 0;
            var screen = new UIElementAbsoluteContainer();
            var button = new ButtonElement { Text = "Play" };
            button.SetClickAction(() => clicks++);
            screen.AddChild(button);
            var root = (ViewGroup) screen.NativeElement;
            root.Measure(View.MeasureSpec.MakeMeasureSpec(720, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(1280, MeasureSpecMode.Exactly));
            root.Layout(0, 0, 720, 1280);

            Tap(root, 5, 5);
            Assert.Equal(1, clicks);

            UIElement.ExecuteAction = true;
            button.Visibility = Visibility.Gone;
            Tap(root, 5, 5);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void WorkPostedOnTheUIThreadQueueRunsInOrderAndCancelledWorkDoesNot()
        {
            var queue = ServiceLocator.GetService<IUIThreadQueue>();
            var done = new List<string>();
            Action first = () => done.Add("first");
            Action second = () => done.Add("second");
            Action third = () => done.Add("third");

            queue.Post(first);
            queue.Post(second);
            queue.Post(first);
            queue.Post(third);
            queue.Cancel(second);
            Looper.PumpMain();

            Assert.Equal(new[] { "first", "first", "third" }, done);
        }

        [Fact]
        public void APreferenceReadAsAnotherTypeGivesTheDefault()
        {
            var preferences = new AndroidUserPreferences();
            preferences.SetUserPreferences(Container.Value.GetService<AndroidApplicationContext>().Application
                .GetSharedPreferences("tests", global::Android.Content.FileCreationMode.Private));
            var editor = preferences.Edit();
            editor.SetString("name", "Ada");
            editor.SetDate("since", new DateTime(2020, 5, 4, 3, 2, 1));
            editor.ApplyChanges();

            Assert.Equal("Ada", preferences.GetString("name", null));
            Assert.Equal(new DateTime(2020, 5, 4, 3, 2, 1), preferences.GetDate("since", DateTime.MinValue));
            Assert.Equal(7, preferences.GetInt("name", 7));
        }

        private static void Tap(View root, float x, float y)
        {
            root.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x, y, 0));
            root.DispatchTouchEvent(MotionEvent.Obtain(0, 10, MotionEventActions.Up, x, y, 0));
        }

        private sealed class TestApplication : CyrodorApplication
        {
            public TestApplication() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
            }

            public override Cyrodor.UI.Core.API.ViewModel.Model CreateViewModel(string key, Type viewModelType) => null;
        }

        /// <summary>
        /// Resolves the layout factory from the current service locator on each call, so the tests
        /// that install other services keep working whatever ran first.
        /// </summary>
        private sealed class LocatorLayoutFactory : ILayoutImplementorFactory
        {
            private static ILayoutImplementorFactory Current => ServiceLocator.GetService<ILayoutImplementorFactory>();

            public ILayoutProperty MakeAbsoluteLayoutProperty(IUIElement element) => Current.MakeAbsoluteLayoutProperty(element);

            public ILayoutProperty MakeConstraintLayoutProperty(IUIElement element) => Current.MakeConstraintLayoutProperty(element);

            public ILinearLayoutProperty MakeLinearLayoutProperty(IUIElement element) => Current.MakeLinearLayoutProperty(element);
        }
    }
}
