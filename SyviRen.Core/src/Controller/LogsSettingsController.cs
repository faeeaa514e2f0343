/*
 * The constructor names the page. OnCreateBehaviour attaches a list behaviour to the view's list,
 * whose adapter creates a new LogsSettingsCellController for every cell model and gives each row
 * the same height. SetupView wires the two buttons straight to the model's enable-all and
 * reset-all methods, so the list reflects those changes only through the model.
 */
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Model;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.Core.Controller
{
    /// <summary>
    /// Developer screen listing the log channels; a tap on a channel steps its level, and the
    /// buttons enable every channel or reset them all.
    /// </summary>
    public class LogsSettingsController : SKController<LogsSettingsModel, ILogsSettingsView>
    {
        public LogsSettingsController(LogsSettingsModel model, ILogsSettingsView viewHolder, ControllerConstructorParams constructorParams)
            : base(model, viewHolder, constructorParams)
        {
            PageID = "Page_LogsSettings";
        }

        public override string Title => Resources.Strings.DevSettingsLogsSettingsButtonLabel;

        protected override void OnCreateBehaviour()
        {
            base.OnCreateBehaviour();
            // The cell model is ignored when the controller is created, so every row gets a
            // controller of the same type.
            AddBehaviour(new ListBehavior(ViewHolder.ListView, new ListAdapter(cellModel => new LogsSettingsCellController(), GetCellHeight)));
        }

        protected override void SetupView()
        {
            base.SetupView();
            ViewHolder.EnableAllButton.SetClickAction(Model.EnableAllLogs);
            ViewHolder.ResetAllButton.SetClickAction(Model.ResetAllLogs);
        }

        private static float GetCellHeight(ICellModel cellModel)
        {
            // The height comes from a constant shared with another list, so changing it changes
            // the row height there as well.
            return Dimensions.SONGQUEUE_CELL_HEIGHT;
        }
    }
}
