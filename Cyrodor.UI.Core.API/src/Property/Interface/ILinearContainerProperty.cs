using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Property.Interface
{
    /// <summary>
    /// A container that lays out its children along one orientation.
    /// </summary>
    public interface ILinearContainerProperty : IContainerProperty
    {
        Distribution Distribution { get; set; }
        Gravity Gravity { get; set; }
        Orientation Orientation { get; set; }

        /// <summary>
        /// Adds a size constraint.
        /// </summary>
        void AddSizeRelation(SizeConstraint sizeConstraint);

        /// <summary>
        /// Drops the size relations added so far, e.g. once the children they name are removed.
        /// </summary>
        void Reset();
    }
}
