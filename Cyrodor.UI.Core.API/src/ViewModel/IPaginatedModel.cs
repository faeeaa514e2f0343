/*
 * Adds paging to a listable model through a next-page action and flag.
 */
using System;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.ViewModel
{
    public interface IPaginatedModel<T> : IListable<T>, INotifyPropertyChanged
    {
        Action GetNextPage { get; }
        bool HasNextPage { get; }
    }
}
