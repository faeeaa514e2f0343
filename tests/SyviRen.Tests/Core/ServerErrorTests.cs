using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Web;
using Communication;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Service;
using GalaxieServer;
using SyviRen.Core;
using SyviRen.Core.Accounts;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Errors;
using SyviRen.Core.Facebook;
using SyviRen.Core.Logging;
using SyviRen.Core.MarketingCloud;
using SyviRen.Core.Model;
using SyviRen.Core.Model.Login;
using SyviRen.Core.Navigation;
using SyviRen.Tests.Communication;
using SyviRen.Tests.UICore;
using Xunit;

namespace SyviRen.Tests.Core
{
    /// <summary>
    /// Server errors met by the log-in and product registration screens: their models over the
    /// app's AccountManager and AlertMessage (registered by SKUIFactorySetup, internal to the core)
    /// and the Galaxie client, against the backend stand-in.
    /// </summary>
    public sealed class ServerErrorTests : IDisposable
    {
        private readonly GalaxieServer.Server server = new GalaxieServer.Server(Catalogue.Load(Path.Combine(AppContext.BaseDirectory, "catalogue.json")));
        private readonly SimpleContainer container = new SimpleContainer(new SimpleContainerOptions { AllowOverriding = true, ResolveUnregisteredConcreteTypes = true });

        public ServerErrorTests()
        {
            server.Start();
            GalaxieClientWiring.Setup(container, server.Url.Substring("http://".Length) + "api/", "karaoke");
            container.Register<IProductionBuild>(() => new ProductionBuild(), Scope.Singleton);
            // The method group is the factory, so with Singleton scope each fake is made once for
            // this container.
            container.Register(F<ICommandManager>, Scope.Singleton);
            container.Register(F<IDialogPresenter>, Scope.Singleton);
            container.Register(F<IAccount>, Scope.Singleton);
            container.Register(F<IGuestID>, Scope.Singleton);
            container.Register(F<IMarketingCloudUtils>, Scope.Singleton);
            container.Register(F<ILogEvents>, Scope.Singleton);
            container.Register(F<IFacebookLoginManager>, Scope.Singleton);
            container.Register(F<IAppleSignInController>, Scope.Singleton);
            container.Register(F<IRemoteQuery>, Scope.Singleton);
            // The factories run on first resolve, so the core classes get their constructor
            // dependencies from the registrations above.
            container.Register(() => (IAlertMessage)CoreClass("SyviRen.Core.Errors.AlertMessage"), Scope.Singleton);
            container.Register(() => (IAccountManager)CoreClass("SyviRen.Core.Accounts.AccountManager"), Scope.Singleton);
        }

        public void Dispose()
        {
            Communicator.HttpsEnabled = true;
            SystemDialogBuilder.TestBuilder = null;
            server.Dispose();
        }

        private static T F<T>() => (T)Fake.Create(typeof(T));

        private object CoreClass(string name) => container.GetService(typeof(IAccountManager).Assembly.GetType(name));

        [Fact]
        public void EveryErrorKindIsDisplayedWithoutThrowingAndAnExistingUserGetsItsDialog()
        {
            var alertMessage = container.GetService<IAlertMessage>();
            // A fake builder lets Display build dialogs without a real UI.
            SystemDialogBuilder.TestBuilder = F<ISystemDialogBuilder>();

            // Display is called once for every ErrorType value, and an exception from any of them
            // fails the test. Only the kinds for which it returns true are kept; a wrong password
            // instead reaches LoginModel as a popup event, as the next test checks.
            var shown = Enum.GetValues(typeof(ErrorType)).Cast<ErrorType>().Where(kind => alertMessage.Display(new Error { ErrorType = kind })).ToList();

            Assert.Contains(ErrorType.UserAlreadyExists, shown);
            Assert.Contains(ErrorType.OutdatedClientVersion, shown);
            Assert.DoesNotContain(ErrorType.InvalidCredentials, shown);
        }

        [Fact]
        public async Task AWrongPasswordGivesTheInvalidCredentialsPopup()
        {
            // TrySetResult keeps a second popup event from throwing.
            var popup = new TaskCompletionSource<PopupEventType>();
            var model = container.GetService<LoginModel>();
            model.PopupEvent += type => popup.TrySetResult(type);

            model.SendLogOnCommand("singer@example.com", "wrong");

            Assert.Equal(PopupEventType.InvalidCredentials, await popup.Task.WaitAsync(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public async Task ReachingTheRegistrationDonePageRefreshesTheSessionAndFinishes()
        {
            // Logs on first, so that a session exists for the registration model to refresh.
            await GalaxieClientWiring.Await(container.GetService<IAccountManager>().LogOn("singer@example.com", "la-la-la"));
            var model = container.GetService<ProductRegistrationModel>();

            // Reaching the done_login address is reported as handled, and the execution task then
            // has to end with true.
            Assert.True(model.OnRegistrationCompleted("https://registration.example/done_login"));

            Assert.True(await model.ExecutionTask.WaitAsync(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void TheRegistrationPageGetsTheSessionTokenAsItIs()
        {
            // These override the earlier registrations, so the account and the manager both answer
            // every member with the same token.
            container.Register(() => DispatchProxy.Create<IAccount, Answers>(), Scope.Singleton);
            container.Register(() => DispatchProxy.Create<IAccountManager, Answers>(), Scope.Singleton);

            var url = new Uri(container.GetService<ProductRegistrationModel>().MakeUrl());

            // Parsing the query decodes it; getting "a+b/c=" back unchanged requires MakeUrl to
            // escape '+', '/' and '=', or the '+' would be read as a space.
            Assert.Equal("a+b/c=", HttpUtility.ParseQueryString(url.Query)["gx_session"]);
        }

        /// <summary>Answers every call with a token such as the server may give.</summary>
        public class Answers : DispatchProxy
        {
            /// <summary>
            /// The same string for every member, whatever its return type.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) => "a+b/c=";
        }
    }
}
