/*
 * Defines the song cell contract and the two enums it uses. A controller sets ColorTheme, pushes a
 * KaraokeSongCellModel through Update, and listens to OnCommand, which reports album or menu
 * clicks as SongCellCommand values.
 */
using System;
using SyviRen.Core.Features;
using SyviRen.Core.Model.CellModel;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List.View;

namespace SyviRen.Core.Controller.CellController
{
    public enum SongCellCommand
    {
        AlbumClicked,
        MenuClicked
    }

    public enum ColorTheme
    {
        Dark,
        Light
    }

    public interface IKaraokeSongCellView : ICellViewHolder
    {
        ColorTheme ColorTheme { get; set; }

        event Action<SongCellCommand> OnCommand;

        IAnimationSet CreateToastFeedbackAnimation();
        /// <summary>
        /// The anchor type comes from the contextual-menu API, so a menu opened for this cell can
        /// be positioned against it.
        /// </summary>
        IAnchor MenuAnchor { get; }
        void SetToastTest(string text);
        void Update(KaraokeSongCellModel model);
    }
}
