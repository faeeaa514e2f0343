/*
 * Status values for a loadable view model, with change notifications from INotifyPropertyChanged.
 */
using System.ComponentModel;
using Cyrodor.UI.Core.API.ViewModel;

namespace Cyrodor.UI.Core.API.ViewModel
{
    public enum LoadingStatus
    {
        Unsetted,
        Done,
        Loading
    }

    public interface ILoadable: INotifyPropertyChanged
    {
        LoadingStatus Status { get; }
    }
}
