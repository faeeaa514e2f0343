/*
 * Shows one log channel and its level in a settings list. SetBindingSource swaps the binding
 * source from the cell model to the model's LogItem. As a result, the Channel and Level bindings
 * read from that item and write its values into the two labels.
 */
using Cyrodor.UI.Core.API.Logging;
using SyviRen.Core.View.CellView;
using Cyrodor.UI.Core.API.List.View;
using Android.Views;
using SyviRen.Core.Model;
using Cyrodor.UI.Core.API.List.Controller;

namespace SyviRen.Core.Controller.CellController
{
  public class LogsSettingsCellController : CyrodorCellController
  {
    private readonly ILogSettingsCellViewHolder logSettingsCellViewHolder = new LogsSettingCellView();

    public override ICellNativeView CellView => logSettingsCellViewHolder.View;
    protected override ICellViewHolder CellViewHolder => logSettingsCellViewHolder;

    protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
    {
      bindingView.Bind < LogItem, string>(l => l.Channel, SetChannelText);
      bindingView.Bind<LogItem, Level?>(l => l.Level, SetLogText);
    }

    protected override void OnCellCreated()
    {
    }

    /// <summary>
    /// Overridden so that the bindings in DoBinding resolve against the LogItem, whose type they
    /// name, instead of against the LogCellModel.
    /// </summary>
    protected override void SetBindingSource(System.ComponentModel.INotifyPropertyChanged source)
    {
      var logCellModel = (SyviRen.Core.Model.CellModel.LogCellModel) source;
      // The cast throws if the source is not a LogCellModel.
      Binding.BindingSource = logCellModel.LogItem;
    }

    private void SetChannelText(string old, string channelname)
    {
      logSettingsCellViewHolder.LogChannelLabel.Text = channelname;
    }

    /// <summary>
    /// The old value is ignored. Only the new level's text is shown.
    /// </summary>
    private void SetLogText(Level? old, Level? logValue)
    {
      logSettingsCellViewHolder.LogLevelLabel.Text = logValue.ToString();
    }
  }
}
