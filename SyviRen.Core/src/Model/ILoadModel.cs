using System.ComponentModel;

namespace SyviRen.Core.Model
{
    /// <summary>
    /// Interface for model who can have different loading status.
    /// </summary>
    public interface ILoadModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Read-only; changes are reported through PropertyChanged.
        /// </summary>
        LoadingStatus Status { get; }
    }
}
