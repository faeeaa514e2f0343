using Communication.Galaxie;
using Newtonsoft.Json;
using SyviRen.UI.Core.Resources;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Logging;
using System.Collections.Generic;
using System.Globalization;
using Cyrodor.UI.Core.Logging;
using System;

namespace SyviRen.UI.Core.API.Model
{
    /// <summary>
    /// About view model.
    /// </summary>
    public class AboutModel : Cyrodor.UI.Core.API.ViewModel.Model
    {
        private readonly IAppParamsProvider appParamsProvider;
        private readonly IProductionBuild productionBuild;
        private readonly ICommandManager commandManager;
        private readonly IDialogPresenter dialogPresenter;
        private readonly AppSettings settings;

        private bool allLogsEnabled;
        /// <summary>
        /// This counts logo taps in production builds and is reset to 0 on every seventh tap.
        /// </summary>
        private int logEnablerCtr;
        /// <summary>
        /// Built on first toggle and reused after that, so later changes to LogsSettingsList are
        /// not picked up.
        /// </summary>
        private List<CellModel.LogCellModel> logsItemList;
         
        /// <summary>
        /// Get or set the version info string that will be displayed under the Cyrodor logo.
        /// </summary>
        /// <value>The version info.</value>
        public string VersionInfo { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutModel"/> class.
        /// </summary>
        /// <param name="uiThread"></param>
        /// <param name="dialogPresenter"></param>
        /// <param name="settings"></param>
        /// <param name="appParamsProvider"></param>
        /// <param name="commandManager"></param>
        /// <param name="productionBuild"></param>
        public AboutModel(IUIThreadQueue uiThread, IDialogPresenter dialogPresenter,
            AppSettings settings, IAppParamsProvider appParamsProvider, 
            ICommandManager commandManager, IProductionBuild productionBuild) : base(uiThread)
        {
            this.dialogPresenter = InstanceHolder.Hold(dialogPresenter);
            this.settings = InstanceHolder.Hold(settings);
            this.appParamsProvider = InstanceHolder.Hold(appParamsProvider);
            this.commandManager = InstanceHolder.Hold(commandManager);
            this.productionBuild = InstanceHolder.Hold(productionBuild);
        }

        /// <summary>
        /// OnCreate
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();

            // The version string is built on create using the current culture, not in the
            // constructor.
            VersionInfo = string.Format(CultureInfo.CurrentCulture, Strings.Version, appParamsProvider.ApplicationVersion);
        }

        /// <summary>
        /// This is the command for the logo: in a production build, every 7th click
        /// toggles all logs between verbose and off; otherwise it opens the developer settings.
        /// </summary>
        public void CyrodorLogoClickedCommand()
        {
            // Outside production builds the tap skips the counter and opens developer settings
            // instead.
            if (productionBuild.IsProductionBuild)
            {
                logEnablerCtr++;
                // Taps 1 to 6 do nothing. The seventh tap toggles the logs and resets the count,
                // so the next toggle needs another seven taps.
                if (logEnablerCtr % 7 == 0)
                {
                    logEnablerCtr = 0;

                    // Lazily construct logs item list that we use to mass toggle on and off
                    if (logsItemList == null)
                    {
                        logsItemList = new List<CellModel.LogCellModel>();
                        foreach (LogItem settingsLog in settings.LogsSettingsList)
                        {
                            var logsCellModel = new CellModel.LogCellModel();
                            logsCellModel.ItemType = 0;
                            logsCellModel.LogItem = settingsLog;
                            logsItemList.Add(logsCellModel);
                        }
                    }

                    // Toggle complete logs 
                    allLogsEnabled = !allLogsEnabled;
                    // The state starts false, so the first toggle sets every log to Verbose and
                    // the second sets them to Off. The actual levels already stored are not read.
                    var logLevel = allLogsEnabled ? Level.Verbose : Level.Off;
                    foreach (CellModel.LogCellModel logsCellModel in logsItemList)
                    {
                        // This changes the shared LogItem objects from settings directly, not
                        // copies of them.
                        logsCellModel.LogItem.Level = logLevel;
                    }

                    // Save to preferences.
                    settings.StoreLogSettings(logsItemList);

                    // Notify the user with a dialog.
                    SystemDialogBuilder dialogGoogleBuilder = new SystemDialogBuilder()
                        .SetMessage(allLogsEnabled ? Strings.AboutModelDebugLogsEnabled : Strings.AboutModelDebugLogsDisabled)
                        .AddButton(new DialogButton(Strings.OKLabel, DialogButtonStyle.Default));
                    // The dialog shows the new state after the settings have been stored.
                    dialogPresenter.Show(dialogGoogleBuilder.Build());
                }
            }
            else
            {
                commandManager.NavigateToDevSettings();
            }
        }
    }
}
