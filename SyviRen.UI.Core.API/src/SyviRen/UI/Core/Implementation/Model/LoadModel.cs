using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.ViewModel;

namespace SyviRen.UI.Core.Implementation.Model
{
    /// <summary>
    /// Abstract Model which handles storage of a status that can be binded.
    /// </summary>
    public abstract class LoadModel : Cyrodor.UI.Core.API.ViewModel.Model, ILoadModel
    {
        /// <summary>
        /// Field for <see cref="Status"/> property.
        /// </summary>
        private LoadingStatus status;

        /// <summary>
        /// Initializes the model.
        /// </summary>
        /// <param name="uiThread">The thread used to synchronize the model's state with the UI.</param>
        internal LoadModel(IUIThreadQueue uiThread) : base(uiThread)
        {
            this.status = LoadingStatus.Unsetted;
        }

        /// <summary>
        /// Gets or sets the loading status. 
        /// </summary>
        /// <value>The loading status.</value>
        public virtual LoadingStatus Status
        {
            get { return this.status; }
            protected set
            {
                // Assigning an equal status does nothing, so no command reset and no change
                // notification are raised.
                if (value.Equals(this.status))
                {
                    return;
                }

                this.status = value;
                this.ResetEnableCommand();
                this.NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Recalculates and notifies the value of the EnableCommand property. 
        /// </summary>
        protected override void ResetEnableCommand()
        {
            // Commands are disabled only while loading; Unsetted, Done and the other states enable
            // them.
            this.EnableCommand = this.Status != LoadingStatus.Loading;
        }
    }
}
