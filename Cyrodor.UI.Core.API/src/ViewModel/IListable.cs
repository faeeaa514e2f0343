/*
 * View model that exposes an immutable item list and raises property change notifications.
 */
using System.Collections.Immutable;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.ViewModel
{
    public interface IListable<TType> : INotifyPropertyChanged
    {
        IImmutableList<TType> ItemList { get; }
    }
}
