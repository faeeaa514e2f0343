/*
 * A list cell model that carries one LogItem for display, with no change notification.
 */
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Model.CellModel 
{
    public class LogCellModel : global::Cyrodor.UI.Core.API.List.Model.CellModel
    {
        public LogItem LogItem { get; set; }
    }
}
