/*
 * Controls a karaoke song row. A change to any of the model's song, icon type, current-song or
 * played properties redraws the whole row from the model. Commands raised by the view are routed
 * to the album or menu callbacks. On request it plays a toast feedback animation, which it creates
 * once and reuses. The animation is cancelled when the row is recycled and disposed with the
 * controller, and the isDisposed flag turns requests that come after disposal into no-ops.
 */
using System;
using Android.Views;
using Communication.Galaxie.Model;
using SyviRen.Core.Model.CellModel;
using SyviRen.Core.View.CellView;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;

namespace SyviRen.Core.Controller.CellController
{
  public class KaraokeSongCellController : CyrodorCellController
  {
    private readonly IKaraokeSongCellView karaokeSongCellView = new KaraokeSongCellView();
    /// <summary>
    /// Created by the first StartToastFeedbackAnimation call and kept for reuse until Dispose.
    /// </summary>
    private IAnimationSet feedbackToastAnimation;
    private bool isDisposed;

    public override ICellNativeView CellView => karaokeSongCellView.View;

    public Action<KaraokeSong> AlbumClickedAction { get; set; }
    public ColorTheme ColorTheme { set => karaokeSongCellView.ColorTheme = value; }
    public bool ShowCurrentSongIndicator { get; set; }
    public Action<KaraokeSong, IAnchor> ShowSongMenu { get; set; }

    public override void OnCellBeingReused()
    {
      base.OnCellBeingReused();
      // Stops a toast that is still running so it does not carry over to the song the row shows
      // next.
      feedbackToastAnimation?.Cancel();
    }

    public void StartToastFeedbackAnimation(string feedbackText)
    {
      if (isDisposed)
        return;

      karaokeSongCellView.SetToastTest(feedbackText);
      // Reuses the stored animation when there is one, so only the first call asks the view to
      // build it.
      var animator = feedbackToastAnimation ?? karaokeSongCellView.CreateToastFeedbackAnimation();
      animator.Start();
      feedbackToastAnimation = animator;
    }

    protected override ICellViewHolder CellViewHolder => karaokeSongCellView;
    protected KaraokeSongCellModel KaraokeSongCellModel => (KaraokeSongCellModel) CellModel;

    protected override void Dispose(bool disposing)
    {
      // Set first, so a feedback request arriving after disposal returns early.
      isDisposed = true;
      if (disposing)
      {
        ShowSongMenu = null;
        AlbumClickedAction = null;
      }

      // The animation is disposed whether or not disposing is true.
      feedbackToastAnimation?.Dispose();
      feedbackToastAnimation = null;
      base.Dispose(disposing);
    }

    protected override void DoBinding(Binding bindingView)
    {
      // All four bindings call the same full Update, so a change to any one of these properties
      // refreshes every part of the row.
      bindingView.Bind("KaraokeSong", () => karaokeSongCellView.Update(KaraokeSongCellModel));
      bindingView.Bind("IconType", () => karaokeSongCellView.Update(KaraokeSongCellModel));
      bindingView.Bind("IsCurrentSong", () => karaokeSongCellView.Update(KaraokeSongCellModel));
      bindingView.Bind("WasPlayed", () => karaokeSongCellView.Update(KaraokeSongCellModel));
    }

    protected override void OnCellCreated()
    {
      karaokeSongCellView.OnCommand += OnCellCommand;
    }

    private void OnCellCommand(SongCellCommand command)
    {
      switch (command)
      {
        case SongCellCommand.AlbumClicked:
          AlbumClickedAction.Invoke(KaraokeSongCellModel.KaraokeSong);
          break;
        case SongCellCommand.MenuClicked:
          // The view's menu anchor is passed along so the handler can place the song menu relative
          // to the row.
          ShowSongMenu?.Invoke(KaraokeSongCellModel.KaraokeSong, karaokeSongCellView.MenuAnchor);
          break;
      }
    }
  }
}
