/*
 * Observable model whose Status reports loading progress, with change notifications through
 * PropertyChanged.
 */
using System.ComponentModel;

namespace SyviRen.UI.Core.Implementation.Model
{
    public interface ILoadModel : INotifyPropertyChanged
    {
        LoadingStatus Status { get; }
    }
}
