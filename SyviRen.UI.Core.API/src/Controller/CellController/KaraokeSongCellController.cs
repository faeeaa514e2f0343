/*
 * Controls one song row. A change to the song, its icon type, its current-song flag or its played
 * flag re-runs the view's single Update with the whole model. Commands raised by the view are
 * routed to the album and menu callbacks set by the owner. The row can also flash a toast whose
 * animation is created on first use, reused for later toasts, cancelled when the row is recycled
 * and disposed with the controller.
 */
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.View.CellView;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.Utils;
using Communication.Galaxie.Model;
using Cyrodor.UI.Core.API.Animation;
using System;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public class KaraokeSongCellController : CyrodorCellController
    {
        private readonly IKaraokeSongCellView karaokeSongCellView = new KaraokeSongCellView();
        /// <summary>
        /// Null until the first toast is started, then cached; reset to null by Dispose.
        /// </summary>
        private IAnimationSet feedbackToastAnimation;
        /// <summary>
        /// Set at the start of Dispose so a toast requested afterwards returns early instead of
        /// building an animation on a torn-down view.
        /// </summary>
        private bool isDisposed;

        public override ICellNativeView CellView => karaokeSongCellView.View;

        public Action<KaraokeSong> AlbumClickedAction { get; set; }

        /// <summary>
        /// Write-only; the value goes straight to the view.
        /// </summary>
        public ColorTheme ColorTheme
        {
            set => karaokeSongCellView.ColorTheme = value;
        }

        public bool ShowCurrentSongIndicator { get; set; }

        public Action<KaraokeSong, IAnchor> ShowSongMenu { get; set; }

        public override void OnCellBeingReused()
        {
            base.OnCellBeingReused();
            // Cancelling stops a toast started for the previous song from playing on top of the
            // row's new content.
            feedbackToastAnimation?.Cancel();
        }
        
        public void StartToastFeedbackAnimation(string feedbackText)
        {
            if(isDisposed)
                return;
                
            karaokeSongCellView.SetToastTest(feedbackText);
            // The cached animation is restarted for repeated toasts, so only one animation set is
            // ever created per controller.
            var feedbackAnimation = feedbackToastAnimation ?? karaokeSongCellView.CreateToastFeedbackAnimation();
            feedbackAnimation.Start();
            feedbackToastAnimation = feedbackAnimation;
        }

        protected override ICellViewHolder CellViewHolder => karaokeSongCellView;

        protected KaraokeSongCellModel KaraokeSongCellModel => (KaraokeSongCellModel)CellModel;

        protected override void Dispose(bool disposing)
        {
            // Set whatever the value of disposing, so later toasts are blocked on both disposal
            // paths.
            isDisposed = true;
            if (disposing)
            {
                ShowSongMenu = null;
                AlbumClickedAction = null;
            }

            feedbackToastAnimation?.Dispose();
            feedbackToastAnimation = null;
            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            // All four bindings trigger the same full refresh, so a change to any one of them
            // redraws the whole row from the model.
            bindingView.Bind(nameof(KaraokeSongCellModel.KaraokeSong), () => karaokeSongCellView.Update(KaraokeSongCellModel));
            bindingView.Bind(nameof(KaraokeSongCellModel.IconType), () => karaokeSongCellView.Update(KaraokeSongCellModel));
            bindingView.Bind(nameof(KaraokeSongCellModel.IsCurrentSong), () => karaokeSongCellView.Update(KaraokeSongCellModel));
            bindingView.Bind(nameof(KaraokeSongCellModel.WasPlayed), () => karaokeSongCellView.Update(KaraokeSongCellModel));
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
                    // AlbumClickedAction is invoked without a null check, so it must be assigned
                    // before the view can raise AlbumClicked, or a NullReferenceException is
                    // thrown.
                    AlbumClickedAction(KaraokeSongCellModel.KaraokeSong);
                    break;
                case SongCellCommand.MenuClicked:
                    // Sends the view's MenuAnchor along with the song.
                    ShowSongMenu?.Invoke(KaraokeSongCellModel.KaraokeSong, karaokeSongCellView.MenuAnchor);
                    break;
            }
        }
    }
}
