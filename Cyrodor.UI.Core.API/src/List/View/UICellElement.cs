/*
 * Cell container whose height and reuse identifier travel as construction properties under
 * HEIGHT_ID_KEY and REUSE_ID_KEY, styled through one static style shared by every cell.
 */
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface.Implementor;
using Cyrodor.UI.Core.API.UIElement.Container;
using System.Collections.Generic;

namespace Cyrodor.UI.Core.API.List.View
{
    public class UICellElement : ConstraintContainer, ICellElement
    {
        public const string HEIGHT_ID_KEY = "heightId";
        public const string REUSE_ID_KEY = "reuseId";

        /// <summary>
        /// A null reuseIdentifier, as ListAdapter passes for non-reusable cells, is stored under
        /// REUSE_ID_KEY like any other value.
        /// </summary>
        public UICellElement(int height, string reuseIdentifier)
            : base(typeof(IUIElementStyleImplementor), Style, new Dictionary<string, object> { { HEIGHT_ID_KEY, height }, { REUSE_ID_KEY, reuseIdentifier } })
        {
        }

        public bool CellEnabled { get; set; }
        public static IUIElementStyleProxy Style { get; } = new UIElementStyle();
    }
}
