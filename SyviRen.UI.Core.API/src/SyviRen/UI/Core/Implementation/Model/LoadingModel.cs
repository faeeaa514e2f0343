/*
 * Base for view models that track a loading state. Status starts as Unsetted, and each change
 * re-evaluates EnableCommand and raises a property-changed notification, so commands are disabled
 * only while Loading.
 */
using Cyrodor.UI.Core.API.ViewModel;
using Cyrodor.UI.Core.API.Threading;
using System;

namespace SyviRen.UI.Core.Implementation.Model
{
  public abstract class LoadingModel : Cyrodor.UI.Core.API.ViewModel.Model, ILoadable
  {
    #region Instance Variables

    private LoadingStatus status;

    #endregion // Instance Variables

    #region Constructors and Destructor

    internal LoadingModel(IUIThreadQueue uiThread)
      : base(uiThread)
    {
      this.status = LoadingStatus.Unsetted;
    }
    #endregion // Constructors and Destructor

    #region Public Instance Properties

    /// <summary>
    /// Returns a value indicating the current loading status of this instance.
    /// </summary>
    /// <value>The current loading status of this instance.</value>
    public virtual LoadingStatus Status
    {
      get { return this.status; }

      protected set
      {
        // Setting the same status again does nothing, so no duplicate notification is raised.
        if (value.Equals(this.status)) return;

        this.status = value;

        // The command state is updated before the notification, so Status change handlers already
        // see the matching EnableCommand.
        this.ResetEnableCommand();

        this.NotifyPropertyChanged(nameof(this.Status));
      }
    }
    #endregion // Public Instance Properties

    #region Methods

    protected override void ResetEnableCommand() => this.EnableCommand = this.Status != LoadingStatus.Loading;
    #endregion // Methods
  }
}
