using System;
namespace SyviRen.UI.Core.API.View.Helper {
	using SyviRen.UI.Core.API.Controller;
	using Cyrodor.UI.Core.API.Property.Interface;
	using Cyrodor.UI.Core.API.UIElement;

	/// <summary>
	/// Player view fullscreen helper.
	/// </summary>
	public class VideoFullscreenHelper: IDisposable {
		bool fullscreen;

		IPlayerView playerView;

		/// <summary>
		/// Initializes a new instance of VideoFullscreenHelper class.
		/// </summary>
		/// <param name="playerViewParam">Player view.</param>
		public VideoFullscreenHelper (IPlayerView playerViewParam) {
			this.playerView = playerViewParam;
		}


		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:SyviRen.UI.Core.API.View.Helper.VideoFullscreenHelper"/> is fullscreen.
		/// </summary>
		/// <value><c>true</c> if fullscreen; otherwise, <c>false</c>.</value>
		public bool Fullscreen {
			get {
				return this.fullscreen;
			}
			set {
				if (this.fullscreen != value) {
					this.fullscreen = value;
					// The target is chosen after the flag is updated, so setting true moves the
					// elements into FullScreenContainer and setting false moves them back to
					// NormalScreenContainer.
					IContainerProperty container = this.fullscreen ? (IContainerProperty)this.playerView.FullScreenContainer : (IContainerProperty)this.playerView.NormalScreenContainer;
					(this.playerView.VideoPlayerElement.Parent as IContainerProperty)?.RemoveChild (this.playerView.VideoPlayerElement);
					// The order of adding, video then casting then controls, is kept in both
					// modes, so the same child order holds wherever they move.
					container.AddChild (this.playerView.VideoPlayerElement);

					(this.playerView.CastingContainer.Parent as IContainerProperty)?.RemoveChild (this.playerView.CastingContainer);
					container.AddChild (this.playerView.CastingContainer);

					(this.playerView.PlayerControlView.Parent as IContainerProperty)?.RemoveChild (this.playerView.PlayerControlView);
					container.AddChild (this.playerView.PlayerControlView);
				}
			}
		}

		/// <summary>
		/// Dispose this instance.
		/// </summary>
		public void Dispose () {
			// After Dispose, setting Fullscreen to a new value fails on the null playerView.
			// Setting it to the value it already has does nothing.
			this.playerView = null;
		}
	}
}
