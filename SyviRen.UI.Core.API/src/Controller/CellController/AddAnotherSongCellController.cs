/*
 * Drives a list cell that invites the user to queue another song. The base controller binds the
 * cell model, and each change to a bound model property rewrites one label of the view. The main
 * label switches between a pick-a-song prompt for an empty queue and an add-another prompt
 * otherwise. The secondary label formats the queue limit into a resource string, and a click on
 * the cell goes to whatever AddAnotherSongAction the owner has assigned.
 */
using System;
using SyviRen.UI.Core.API.Model.CellModel;
using SyviRen.UI.Core.API.View.CellView;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.Utils;
using SyviRen.UI.Core.Resources;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    internal class AddAnotherSongCellController : CyrodorCellController
    {
        private readonly IAddAnotherSongCellView addAnotherSongCellView = new AddAnotherSongCellView();

        public override ICellNativeView CellView => addAnotherSongCellView.View;

        public Action AddAnotherSongAction { get; set; }

        /// <summary>
        /// Casts the base CellModel on every read, so binding this cell to any other model type
        /// throws InvalidCastException at the first property access.
        /// </summary>
        protected AddAnotherSongCellModel AddAnotherSongCellModel => (AddAnotherSongCellModel)CellModel;

        protected override ICellViewHolder CellViewHolder => addAnotherSongCellView;

        protected override  void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the callback on disposal means the cell no longer holds the owner's
                // delegate.
                AddAnotherSongAction = null;
            }
            base.Dispose(disposing);
        }

        protected override void DoBinding(Binding bindingView)
        {
            bindingView.Bind(nameof(AddAnotherSongCellModel.SongQueueCount), SetAnotherSongText);
            bindingView.Bind(nameof(AddAnotherSongCellModel.MaxSongQueueSongs), SetAnotherSongInfosText);
        }

        protected override void OnCellCreated()
        {
            addAnotherSongCellView.CellElement.SetClickAction(OnAddAnotherSong);
        }

        private void OnAddAnotherSong()
        {
            // A click that arrives before the owner assigns the callback is ignored.
            AddAnotherSongAction?.Invoke();
        }

        private void SetAnotherSongInfosText()
        {
            addAnotherSongCellView.AddAnotherSongInfosTextElement.Text = string.Format(Strings.AddAnotherSongInfos, AddAnotherSongCellModel.MaxSongQueueSongs);
        }

        private void SetAnotherSongText()
        {
            // A SongQueueCount of 0 shows PickASong; any other value, such as 1 or 5, shows
            // AddAnotherSong.
            addAnotherSongCellView.AddAnotherSongTextElement.Text = AddAnotherSongCellModel.SongQueueCount == 0 ? Strings.PickASong : Strings.AddAnotherSong;
        }
    }
}
