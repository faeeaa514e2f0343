/*
 * Drives a list cell that invites the user to add a song to the queue. The main text depends on
 * the model's queue count, and the info line shows the model's queue limit. Binding ties each of
 * those two model properties to one text setter. OnCellCreated hooks the cell's click, and a tap
 * runs whatever AddAnotherSongAction the owner has assigned, if any.
 */
using System;
using Android.Views;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.Resources;
using SyviRen.Core.View.CellView;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;

namespace SyviRen.Core.Controller.CellController
{
  class AddAnotherSongCellController : CyrodorCellController
  {
    private readonly IAddAnotherSongCellView addAnotherSongCellView = new AddAnotherSongCellView();

    public override ICellNativeView CellView => addAnotherSongCellView.View;
    public Action AddAnotherSongAction { get; set; }

    /// <summary>
    /// Casts the base CellModel on every read, so a bound model of another type makes the cast
    /// throw.
    /// </summary>
    protected AddAnotherSongCellModel AddAnotherSongCellModel => (AddAnotherSongCellModel) CellModel;
    protected override ICellViewHolder CellViewHolder => addAnotherSongCellView;

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Clearing the delegate drops the cell's reference to the owner's handler before the base
        // cleanup runs.
        AddAnotherSongAction = null;
      }

      base.Dispose(disposing);
    }

    protected override void DoBinding(Cyrodor.UI.Core.API.Utils.Binding bindingView)
    {
      bindingView.Bind("SongQueueCount", SetAnotherSongText);
      bindingView.Bind("MaxSongQueueSongs", SetAnotherSongInfosText);
    }

    protected override void OnCellCreated()
    {
      addAnotherSongCellView.CellElement.SetClickAction(OnAddAnotherSong);
    }

    private void OnAddAnotherSong()
    {
      AddAnotherSongAction?.Invoke();
    }
    private void SetAnotherSongInfosText()
    {
      addAnotherSongCellView.AddAnotherSongInfosTextElement.Text = string.Format(Strings.AddAnotherSongInfos, AddAnotherSongCellModel.MaxSongQueueSongs);
    }

    private void SetAnotherSongText()
    {
      // A count of 0 shows the pick-a-song text. Any other count, including a negative one, shows
      // the add-another text.
      addAnotherSongCellView.AddAnotherSongTextElement.Text = AddAnotherSongCellModel.SongQueueCount == 0 ? Strings.PickASong : Strings.AddAnotherSong;
    }
  }
}
