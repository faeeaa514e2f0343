/*
 * Defines the two commands a song cell can raise, its two color themes, and the cell view
 * contract. Callers push a KaraokeSongCellModel in through Update and hear commands back through
 * OnCommand.
 */
using System;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Component.ContextualMenu;
using Cyrodor.UI.Core.API.List.View;
using SyviRen.UI.Core.API.Model.CellModel;

namespace SyviRen.UI.Core.API.Controller.CellController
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

    public interface IKaraokeSongCellView : ICellViewHolder, IDisposable
    {
        /// <summary>
        /// Carries either AlbumClicked or MenuClicked, the only SongCellCommand values.
        /// </summary>
        event Action<SongCellCommand> OnCommand;

        IAnimationSet CreateToastFeedbackAnimation();

        ColorTheme ColorTheme { get; set; }
        IAnchor MenuAnchor { get; }

        void SetToastTest(string text);
        void Update(KaraokeSongCellModel model);
    }
}
