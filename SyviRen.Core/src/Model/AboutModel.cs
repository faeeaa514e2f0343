/*
 * Holds the version text for a screen and reacts to clicks on a logo. OnCreate must run before
 * VersionInfo is read, because that is where the version string is formatted from the app
 * parameters. In production builds the click handler counts clicks and on every seventh one
 * switches all configured log entries between Debug and one level above Critical, saves them
 * through AppSettings and shows a confirmation dialog. In other builds each click goes straight to
 * developer settings.
 */
using Communication.Galaxie;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Navigation;
using SyviRen.Core.Setup;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.UIElement;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SyviRen.Core.Model
{
    public class AboutModel : Cyrodor.UI.Core.API.ViewModel.Model
    {
        private readonly IAppParamsProvider appParamsProvider;
        private readonly IProductionBuild productionBuild;
        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly AppSettings settings;
        /// <summary>
        /// Kept only in memory and starts false, so the first toggle always switches to Debug,
        /// whatever levels the stored settings held before.
        /// </summary>
        private bool allLogsEnabled;
        private int logEnablerCtr;
        /// <summary>
        /// Built from settings.LogsSettingsList on the first toggle and reused after that, so later
        /// toggles work on the same entries without reading the settings list again.
        /// </summary>
        private List<LogCellModel> logsItemList;

        public AboutModel(IUIThreadQueue uiThread, IDialogPresenter dialogPresenter, AppSettings settings,
            IAppParamsProvider appParamsProvider, ICommandManager commandManager, IProductionBuild productionBuild
        ) : base(uiThread)
        {
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.settings = InstanceHolder.Hold(settings);
            this.appParamsProvider = InstanceHolder.Hold(appParamsProvider);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.productionBuild = InstanceHolder.Hold(productionBuild);
        }

        public string VersionInfo { get; private set; }

        /// <summary>
        ///     OnCreate callback
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            VersionInfo = string.Format(CultureInfo.CurrentCulture, Resources.Strings.Version,
                (object)appParamsProvider.ApplicationVersion) ?? "";
        }

        /// <summary>
        ///     CyrodorLogo callback
        /// </summary>
        public void CyrodorLogoClickedCommand()
        {
            if (productionBuild.IsProductionBuild)
            {
                logEnablerCtr++;
                // Example: clicks one to six only raise the counter. On the seventh, 7 % 7 == 0,
                // so the counter goes back to zero and the logs toggle, and the next toggle needs
                // seven more clicks.
                if (logEnablerCtr % 7 == 0)
                {
                    logEnablerCtr = 0;
                    if (logsItemList == null)
                    {
                        logsItemList = new List<LogCellModel>();
                        foreach (var logItem in settings.LogsSettingsList)
                        {
                            var item = new LogCellModel { ItemType = 0, LogItem = logItem };
                            logsItemList.Add(item);
                        }
                    }

                    allLogsEnabled = !allLogsEnabled;
                    // Debug when turning logs on, otherwise one step past Critical. Every entry in
                    // the list gets this same level.
                    var level = allLogsEnabled ? Level.Debug : Level.Critical + 1;

                    foreach (var log in logsItemList)
                    {
                        log.LogItem.Level = level;
                    }

                    // Saves the new level of every entry before the dialog reports which way the
                    // toggle went.
                    settings.StoreLogSettings(logsItemList);

                    var dialogBuilder = new StyledDialogBuilder()
                        .SetMessage(
                            allLogsEnabled
                                ? Resources.Strings.AboutModelDebugLogsEnabled
                                : Resources.Strings.AboutModelDebugLogsDisabled)
                        .AddButton(new DialogButton(Resources.Strings.OKLabel, DialogButtonStyle.Normal, null));

                    dialogPresenter.Show(dialogBuilder.Build());
                }
            }
            else
            {
                commandManager.NavigateToDevSettings();
            }
        }
    }
}
