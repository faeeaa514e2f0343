/*
 * Declares a list cell holder exposing two read-only text labels, one for a log channel and one
 * for its level.
 */
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.CellController
{
    public interface ILogSettingsCellViewHolder : ICellViewHolder
    {
        ITextElement LogChannelLabel { get; }
        ITextElement LogLevelLabel { get; }
    }
}
