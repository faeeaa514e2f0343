/*
 * Load model that adds a Retry action and the details of the last error.
 */
using System.ComponentModel;

namespace SyviRen.UI.Core.Implementation.Model
{
    public interface IRetryModel : ILoadModel, INotifyPropertyChanged
    {
        string LastErrorDetails { get; }
        void Retry();
    }
}
