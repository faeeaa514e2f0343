/*
 * Base list item model that raises change notifications on the UI thread. The event accessor
 * ignores a handler that is already subscribed. Setting IsEnabled to its current value sends no
 * notification. Dispose clears the queue and the primary action.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.Threading;

namespace Cyrodor.UI.Core.API.List.Model
{
public class ListItemData : INotifyPropertyChanged, IListItemData, IDisposable
{
private IUIThreadQueue uiThreadQueue = ServiceLocator.GetService<IUIThreadQueue>();

public virtual string Id { get; set; }

protected bool isEnabled = true;

public virtual bool IsEnabled
{
get
{
return this.isEnabled;
}
set
{
if (value == this.isEnabled)
{
return;
}

this.isEnabled = value;
this.OnPropertyChanged("IsEnabled");
}
}

public int ItemType { get; set; }

public Action<object> PrimaryAction { get; set; }

public virtual bool Reusable { get; set; } = true;

/// <summary>
/// Starts as an empty handler so the delegate is never null. This lets both GetInvocationList and
/// the invocation below run without null checks.
/// </summary>
private PropertyChangedEventHandler propertyChanged = (b, c) =>
{
};

public event PropertyChangedEventHandler PropertyChanged
{
add
{
// Compares with delegate equality (same target and method), so the same handler added twice is
// invoked only once.
if (!this.propertyChanged.GetInvocationList().Contains(value))
{
this.propertyChanged += value;
}
}
remove
{
this.propertyChanged -= value;
}
}

protected virtual void Dispose(bool disposing)
{
// After this, OnPropertyChanged must not be called, because it posts through this queue.
this.uiThreadQueue = null;
this.PrimaryAction = null;
}

public void Dispose()
{
this.Dispose(true);
GC.SuppressFinalize(this);
}

protected void OnPropertyChanged(string property)
{
// Posting defers the handlers to the UI thread, so subscribers see the change later and never on
// the caller's thread.
this.uiThreadQueue.Post(() =>
{
this.propertyChanged(this, new PropertyChangedEventArgs(property));
});
}
}
}
