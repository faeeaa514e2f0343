/*
 * Lists one setting cell per stored log item and lets the user change their levels. The cells wrap
 * the settings' own LogItem objects, so level changes act on those objects. Dispose hands the list
 * back to the settings for storing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.List.Model;

namespace SyviRen.Core.Model
{
	public class LogsSettingsModel : ListModel<ICellModel>
	{
		private readonly AppSettings settings;

		public LogsSettingsModel (IUIThreadQueue uiThread, AppSettings settings) : base(uiThread)
		{
			this.settings = InstanceHolder.Hold<AppSettings>(settings);
		}

		public void EnableAllLogs ()
		{
			// Each entry is cast to LogCellModel, which holds for every cell OnCreate builds.
			foreach (LogCellModel logItemData in ItemList)
			{
				logItemData.LogItem.Level = Cyrodor.UI.Core.API.Logging.Level.Debug;
			}
		}

		public override void OnCreate ()
		{
			base.OnCreate();

			//Build a ListItem for each Log tag
			List<ICellModel> cellDatas = new List<ICellModel>();
			foreach (LogItem item in settings.LogsSettingsList)
			{
				LogCellModel logItem = new LogCellModel();
				logItem.ItemType = ItemType.SettingItem;
				logItem.LogItem = item;

				logItem.PrimaryAction = (anchor) => ToggleLogLevel(logItem);

				cellDatas.Add(logItem);
			}

			ItemList = cellDatas.ToImmutableList();
		}

		public void ResetAllLogs ()
		{
			foreach (LogCellModel logItemData in ItemList)
			{
				logItemData.LogItem.Level = Cyrodor.UI.Core.API.Logging.Level.Warning;
			}
		}

		public void ToggleLogLevel (LogCellModel logItemData)
		{
			// Cycles through the levels by numeric value, wrapping the last one to zero. If the
			// enum had five names, value 4 would become 5 % 5 = 0. This relies on the enum values
			// running from 0 to the name count minus one.
			int levelCount = Enum.GetNames(typeof (Cyrodor.UI.Core.API.Logging.Level)).Length;
			int numericValue = (int) logItemData.LogItem.Level;
			numericValue++;
			int finalValue = numericValue % levelCount;

			logItemData.LogItem.Level = (Cyrodor.UI.Core.API.Logging.Level) finalValue;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				settings.StoreLogSettings(ItemList);
			}

			base.Dispose(disposing);
		}
	}
}
