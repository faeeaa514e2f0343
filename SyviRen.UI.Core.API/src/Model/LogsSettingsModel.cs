using System;
using System.Collections.Generic;
using System.Collections.Immutable;

using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.Implementation.Model;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Logging;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.UI.Core.API.Model
{

    public class LogsSettingsModel : ListModel<ICellModel>
    {
        private readonly AppSettings settings;

        public LogsSettingsModel(
            IUIThreadQueue uiThread,
            AppSettings settings) : base(uiThread)
        {
            this.settings = this.InstanceHolder.Hold(settings);
        }

        /// <summary>
        /// Sets to level of all the existing logs to Verbose
        /// </summary>
        public void EnableAllLogs()
        {
            // The cast in foreach assumes every item in ItemList is a LogCellModel; OnCreate only
            // ever adds those.
            foreach (LogCellModel item in this.ItemList)
            {
                item.LogItem.Level = Level.Verbose;
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();

            var settingsList = new List<ICellModel>();

            foreach (LogItem logItem in this.settings.LogsSettingsList)
            {
                var itemData = new LogCellModel
                {
                    ItemType = CellModelType.LogItem,
                    LogItem = logItem
                };

                // The lambda captures this particular cell so that each row toggles its own
                // LogItem.
                itemData.PrimaryAction = _ => this.ToggleLogLevel(itemData);

                settingsList.Add(itemData);
            }

            this.ItemList = settingsList.ToImmutableList<ICellModel>();
        }

        /// <summary>
        /// Sets to level of all the existing logs to Info
        /// </summary>
        public void ResetAllLogs()
        {
            foreach (LogCellModel item in ItemList)
            {
                item.LogItem.Level = Level.Info; 
            }
        }

        /// <summary>
        /// Toggles the given log setting it to next LogLevel
        /// Verbose-Info-Debug-Warning-Error-Critical-Off
        /// </summary>
        /// <param name="logItemData">Item of witch we want to modify the LogLevel </param>
        public void ToggleLogLevel(LogCellModel logItemData)
        {
            // The wrap relies on Level values being numbered 0 to N-1 in declaration order; with 7
            // names, the last level (6) + 1 = 7, and 7 % 7 = 0 returns to the first level.
            int NumberLogLevel = Enum.GetNames(typeof(Level)).Length;

            int currentLogLevel = (int)logItemData.LogItem.Level;

            // Add on up
            currentLogLevel++;

            // Round off
            int nextLogLevel = currentLogLevel % NumberLogLevel;

            logItemData.LogItem.Level = (Level)nextLogLevel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Settings are persisted only when the model is disposed, so level changes made
                // before then are not stored.
                this.settings.StoreLogSettings(this.ItemList);
            }

            base.Dispose(disposing);
        }
    }
}
