/*
 * Shows one log channel and its level as a row in a settings list. Instead of binding to the cell
 * model itself, SetBindingSource is overridden to bind to the LogItem that the LogCellModel wraps.
 * The typed bindings on Channel and Level therefore fire against that item and write their new
 * values into the two labels.
 */
using Communication.ApiModel;
using SyviRen.UI.Core.API.Model;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.View.CellView;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.Utils;
using System.ComponentModel;
using Cyrodor.UI.Core.API.Property.Interface;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public class LogsSettingsCellController : CyrodorCellController
    {
        private readonly ILogSettingsCellViewHolder logSettingsCellViewHolder = new LogsSettingCellView();

        public override ICellNativeView CellView => logSettingsCellViewHolder.View;

        protected override ICellViewHolder CellViewHolder => logSettingsCellViewHolder;

        protected override void DoBinding(Binding bindingView)
        {
            bindingView.Bind<LogItem, string>(l => l.Channel, SetChannelText);
            bindingView.Bind<LogItem, Cyrodor.UI.Core.API.Logging.Level?>(l => l.Level, SetLogText);
        }

        protected override void OnCellCreated()
        {

        }

        protected override void SetBindingSource(INotifyPropertyChanged source)
        {
            // The source must be a LogCellModel; any other type throws on the cast.
            Binding.BindingSource = ((LogCellModel)source).LogItem;
        }

        private void SetChannelText(string old, string channelname)
        {
            logSettingsCellViewHolder.LogChannelLabel.Text = channelname;
        }

        private void SetLogText(Cyrodor.UI.Core.API.Logging.Level? old, Cyrodor.UI.Core.API.Logging.Level? logValue)
        {
            // The previous value is ignored; a null level becomes an empty string, since
            // Nullable.ToString returns "" when there is no value.
            logSettingsCellViewHolder.LogLevelLabel.Text = logValue.ToString();
        }
    }
}
