/*
 * Extends the behavior lifecycle with a list element, a paging switch and a settable callback that
 * receives two immutable lists of cell models.
 */
using System;
using System.Collections.Immutable;
using Cyrodor.UI.Core.API.List.Controller;
using Cyrodor.UI.Core.API.List.Model;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Utils;

namespace Cyrodor.UI.Core.API.Behavior
{
    public interface IListBehavior : IBehavior
    {
        IListElement ListElement { get; }

        bool EnablePaging { get; set; }
        Action<IImmutableList<ICellModel>, IImmutableList<ICellModel>> UpdateListAction { get; set; }
    }
}
