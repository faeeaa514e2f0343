/*
 * Tests how DeepLinkManager turns addresses into actions, how HomeModel and SplashModel react when
 * a link or the startup flow fails, and how FlowNavigator runs the transitions of a flow.
 * Collaborators are fakes from Fake.Create, after FakeProvider.Install has run. Where calls must
 * be checked by name, Recorder proxies are used instead. Step is a scripted transition that logs
 * its name and returns queued results, so step order and cancellation handling can be read from
 * the log. Recorder.Calls and Recorder.Answers are static and shared. Tests clear Calls, but an
 * entry in Answers stays for the tests that run after it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Communication.ErrorLogger;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core;
using SyviRen.Core.Accounts;
using SyviRen.Core.DeepLink;
using SyviRen.Core.Errors;
using SyviRen.Core.MarketingCloud;
using SyviRen.Core.Model;
using SyviRen.Core.Model.Login;
using SyviRen.Core.Navigation;
using SyviRen.Core.Navigation.Flow;
using SyviRen.Core.Player;
using SyviRen.Core.Setup;
using SyviRen.Tests.UICore;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Utils;
using Xunit;

namespace SyviRen.Tests.Core
{
    public class DeepLinkAndFlowTests
    {
        public DeepLinkAndFlowTests()
        {
            // xUnit builds a new instance for each test, so the fakes are installed again before
            // every test.
            FakeProvider.Install();
        }

        private static T F<T>() => (T)Fake.Create(typeof(T));

        /// <summary>
        /// A manager whose collaborators are all fakes, for tests that only look at what HandleUrl
        /// returns.
        /// </summary>
        private static DeepLinkManager Manager() =>
            new DeepLinkManager(F<IFlowNavigationHelper>(), F<ISingManager>(), F<IRemoteQuery>(), F<IDeviceId>(),
                F<IRequestDefaultValues>(), F<IUIThreadQueue>(), F<IAccount>());

        [Fact]
        public void ArtistLinkGivesTheArtistAndItsCampaign()
        {
            // The path gives the keyword "artist" and the id "42"; the query gives the name,
            // decoded from %20 to "The Band", and utm_source "mail".
            var action = Manager().HandleUrl("https://sing.example/en/artist/42?name=The%20Band&utm_source=mail");

            var artist = Assert.IsType<DeepLinkArtist>(action);
            Assert.Equal("42", artist.ArtistsID);
            Assert.Equal("The Band", artist.ArtistName);
            Assert.Equal("mail", artist.UtmSource);
        }

        [Fact]
        public void UnknownOrShortLinksOpenOutsideAndBrokenOnesDoNothing()
        {
            // An unknown keyword, or a path that stops after the language, becomes DeepLinkUnknown
            // rather than null.
            Assert.IsType<DeepLinkUnknown>(Manager().HandleUrl("https://sing.example/en/nothing/here"));
            Assert.IsType<DeepLinkUnknown>(Manager().HandleUrl("https://sing.example/en"));
            // A known keyword without its id is not opened at all.
            Assert.Null(Manager().HandleUrl("https://sing.example/en/artist"));
        }

        [Fact]
        public void ALinkWithBrokenAppLinkDataOpensOutsideLikeABrokenParse()
        {
            // App-link data that is not well formed is treated like an address that cannot be
            // parsed: DeepLinkUnknown, not null.
            Assert.IsType<DeepLinkUnknown>(Manager().HandleUrl("https://sing.example/en/artist/42?al_applink_data=%7Bbroken"));
        }

        [Fact]
        public void AHomeLinkWithABrokenOrOutsideAddressLeavesTheHomeTappable()
        {
            // The real manager is passed so that both links go through HandleUrl; everything else
            // is a fake.
            var model = new HomeModel(F<IUIThreadQueue>(), F<IAccount>(), F<IRemoteQuery>(), F<IDialogPresenter>(), Manager(),
                F<IDeepLinker>(), F<IAppRatingManager>(), F<IMarketingCloudUtils>());

            // Neither a text that is no address nor an unknown link may leave EnableCommand false.
            model.OnLinkNavigation(new LinkItem { Label = "Broken", UrlLink = "not a link" });
            model.OnSectionNavigation(new Section { Label = "Elsewhere", UrlLink = "https://sing.example/en/nothing/here" });

            Assert.True(model.EnableCommand);
        }

        [Theory]
        [InlineData(SubscriptionPlan.Guest, "StartSubscriptionFlowWithLog", "NavigateToAccountAndSettings")]
        [InlineData(SubscriptionPlan.PremiumTrial, "NavigateToAccountAndSettings", "StartSubscriptionFlowWithLog")]
        public void SubscriptionLinkOffersTheSubscriptionToAllButSubscribers(SubscriptionPlan plan, string made, string notMade)
        {
            // Calls is static and cleared first. The answer makes the Recorder for IAccount return
            // the plan from its SubscriptionPlan getter, which is named get_SubscriptionPlan.
            Recorder.Calls.Clear();
            Recorder.Answers["get_SubscriptionPlan"] = plan;
            var manager = new DeepLinkManager(Recorder.For<IFlowNavigationHelper>(), F<ISingManager>(), F<IRemoteQuery>(), F<IDeviceId>(),
                F<IRequestDefaultValues>(), F<IUIThreadQueue>(), Recorder.For<IAccount>());

            // Guest gives StartSubscriptionFlowWithLog, and PremiumTrial gives
            // NavigateToAccountAndSettings; each row also checks that the other call is never
            // made.
            manager.ExecuteAction("https://app.example/app/subscription");

            Assert.Contains(made, Recorder.Calls);
            Assert.DoesNotContain(notMade, Recorder.Calls);
        }

        /// <summary>Records each call made on it; a member named in Answers gives that answer.</summary>
        public class Recorder : DispatchProxy
        {
            public static readonly List<string> Calls = new List<string>();
            public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();

            public static T For<T>() => (T)For(typeof(T));

            /// <summary>
            /// Calls DispatchProxy.Create&lt;T, TProxy&gt;() by reflection, the overload with two
            /// type parameters and no arguments, so that a proxy can be made for a type known only
            /// at run time.
            /// </summary>
            private static object For(Type type) => typeof(DispatchProxy).GetMethod(nameof(Create), 2, Type.EmptyTypes)
                .MakeGenericMethod(type, typeof(Recorder)).Invoke(null, null);

            /// <summary>
            /// Records only the member name. An answer is looked up by name, whatever the arguments
            /// or interface. An interface result gets a new Recorder, so chained calls are recorded
            /// too. A value type gets its default, and any other type, Task included, gets null
            /// unless answered.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                Calls.Add(method.Name);
                var type = method.ReturnType;
                if (Answers.TryGetValue(method.Name, out var answer)) return answer;
                if (type.IsInterface) return For(type);
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// Scripted transition. Every queued result but the last is used once, and the last
        /// repeats: with (false, true), the first run gives false and every later run gives true.
        /// </summary>
        private sealed class Step : ITransition
        {
            private readonly Queue<bool> results;
            private readonly List<string> log;
            private readonly string name;

            public Step(string name, List<string> log, params bool[] results)
            {
                this.name = name;
                this.log = log;
                this.results = new Queue<bool>(results);
            }

            /// <summary>
            /// By default a step is due, and a false result stops the flow.
            /// </summary>
            public bool ShouldTransition { get; set; } = true;
            public CancellationFlow CancellationFlow { get; set; } = CancellationFlow.StopFlow;
            public bool GoBackEnabled { get; set; }

            public Task<bool> ExecuteTransition(FlowContext context)
            {
                log.Add(name);
                return Task.FromResult(results.Count > 1 ? results.Dequeue() : results.Peek());
            }
        }

        private sealed class TestFlow : Flow
        {
            public TestFlow(params ITransition[] steps)
            {
                Transitions = steps;
            }
        }

        /// <summary>
        /// Each run gets a new navigator over fake command manager and flow factory.
        /// </summary>
        private static Task<FlowResult> Run(params ITransition[] steps) =>
            new FlowNavigator(F<ICommandManager>(), F<IFlowFactory>()).StartFlow(new TestFlow(steps));

        [Fact]
        public void AnOnboardingFlowThatCannotBeCreatedLeavesTheSplashWithItsReconnectButton()
        {
            // Without this answer the Recorder for ISKCoreInitializer would return null for the
            // Task from Initialize.
            Recorder.Answers["Initialize"] = Task.FromResult(new InitSessionResult(InitSessionResult.ResultType.Success));
            // The fake service locator cannot build the startup flow, so the flow factory throws.
            var model = new SplashModel(F<IUIThreadQueue>(), F<IAlertMessage>(), F<IProductionBuild>(), F<ICommandManager>(),
                new FlowNavigator(F<ICommandManager>(), new FlowFactory()), F<IPhoenixLogger>(), Recorder.For<ISKCoreInitializer>());

            // Initialization is already complete, so the failure to build the flow happens inside
            // this call and the button can be checked right after it.
            model.CommandConnect();

            Assert.True(model.HasReconnectButton);
        }

        [Fact]
        public async Task FlowRunsItsStepsInOrderSkippingThoseNotDue()
        {
            var log = new List<string>();
            // Step b is not due, so it never runs and is not logged; the flow still completes.
            FlowResult result = await Run(new Step("a", log, true), new Step("b", log, true) { ShouldTransition = false }, new Step("c", log, true));

            Assert.Equal(FlowResult.Completed, result);
            Assert.Equal(new[] { "a", "c" }, log);
        }

        [Fact]
        public async Task CancelledStepStopsGoesBackOrContinuesAsItSays()
        {
            var log = new List<string>();
            // Step a fails with the default StopFlow: the flow is cancelled and b never runs.
            Assert.Equal(FlowResult.Cancelled, await Run(new Step("a", log, false), new Step("b", log, true)));
            Assert.Equal(new[] { "a" }, log);

            log.Clear();
            // Trace: a gives true. b gives false and asks to go back, so a runs again (its
            // GoBackEnabled is set) and gives true. b then gives its next result, true, and the
            // log is a, b, a, b.
            FlowResult back = await Run(new Step("a", log, true) { GoBackEnabled = true },
                new Step("b", log, false, true) { CancellationFlow = CancellationFlow.GoBack });
            Assert.Equal(FlowResult.Completed, back);
            Assert.Equal(new[] { "a", "b", "a", "b" }, log);

            log.Clear();
            // ContinueFlow lets the flow go on to b although a gave false, and the flow counts as
            // completed.
            Assert.Equal(FlowResult.Completed, await Run(new Step("a", log, false) { CancellationFlow = CancellationFlow.ContinueFlow }, new Step("b", log, true)));
            Assert.Equal(new[] { "a", "b" }, log);
        }
    }
}
