/*
 * Declares a disposable list cell view that holds two text labels, one for a log channel and one
 * for a log level.
 */
using System;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.UI.Core.API.Controller.CellController
{
    public interface ILogSettingsCellViewHolder : ICellViewHolder, IDisposable
    {
        ITextElement LogChannelLabel { get; }
        ITextElement LogLevelLabel { get; }
    }
}
