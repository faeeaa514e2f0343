/*
 * Cell data that raises property-change notifications and adds a name, a value and a secondary
 * action.
 */
using System;
using System.ComponentModel;

namespace Cyrodor.UI.Core.API.List.Model
{
    public interface ICellModel : IListItemData, INotifyPropertyChanged
    {
        string PropertyName { get; }
        string PropertyValue { get; }
        Action<object> SecondaryAction { get; }
    }
}
