using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;

namespace Cyrodor.UI.Core.API.Component
{
	/// <summary>
	/// Represents a lottie animation, with optional support for showing a regular image while
	/// an animation is still loading.
	/// </summary>
	public class LottieAnimationElement : ConstraintContainer, ILottieAnimationElement
	{
		/// <summary>
		/// This property is only made available to make the xml binding simpler.
		/// </summary>
		protected ILottieAnimationPropertyImp ItemImp;

		/// <summary>
		/// This is the native UI element for this animation view.
		/// </summary>
		readonly ILottieAnimationView animationView;

		/// <summary>
		/// The original image where the animation will be displayed.
		/// </summary>
		Image image;

		/// <summary>
		/// The original image view reference where the animation will be displayed.
		/// </summary>
		ImageElement imageView;

		/// <summary>
		/// Default is true, but setting this to false will NOT hide the layout since
		/// it is not a UIElement must also be explicitly hidden by user or will
		/// display over the animation.
		/// </summary>
		public bool RemoveOriginalImage { get; set; } = true;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public LottieAnimationElement()
		{
			// The property implementor is created first because the native animation view is
			// obtained from it; the view field is readonly and set once here.
			ItemImp = PropertyImplementorFactory.Instance.MakeProperty<ILottieAnimationPropertyImp>(this);
			animationView = ItemImp.GetNativeInterface<ILottieAnimationView>();
		}

		/// <summary>
		/// This is the original image that could have an animation. This generally will be
		/// something like the first frame from the animation, so that the placeholder
		/// image will be a logical extension of whatever else is happening in the UI. Passing
		/// in NULL will remove an existing image from the animation.
		/// </summary>
		public Image Image
		{
			get { return image; }
			set
			{
				image = value;
				// The child image element is created lazily on the first assignment and reused
				// afterwards, so repeated sets never add a second child. Setting null still
				// creates the element when none exists yet.
				if (imageView == null)
				{
					imageView = new ImageElement()
					{
						WidthMode = SizeMode.MatchParent,
						HeightMode = SizeMode.MatchParent,
						Image = image,
						ContentMode = ContentMode.AspectFit
					};
					AddChild(imageView);
				}
				else
				{
					imageView.Image = image;
				}
			}
		}

		/// <summary>
		/// Helps the animation object for responsiveness when loading by not trying to reload it.
		/// </summary>
		/// <param name="animation">The name corresponding to animation's JSON file, i.e.: if the file was
		/// "loading.json", you would pass in "loading"</param>
		public void LoadAnimation(string animation)
		{
			// The native view is hidden right after loading so the placeholder image shows until
			// StartAnimation makes it visible.
			animationView.LoadAnimation(this, animation);
			animationView.Visibility = Visibility.Invisible;
		}

		/// <summary>
		/// Do not use, will be removed in a future release.
		/// </summary>
		/// <param name="lottieAnimationElement">Ignored.</param>
		/// <param name="animation">Ignored.</param>
		public void LoadAnimation(LottieAnimationElement lottieAnimationElement, string animation)
		{ }

		/// <summary>
		/// Helps the animation object for responsiveness when loading by not trying to reload it.
		/// </summary>
		/// <param name="url">The location on the net where the animation is being hosted.</param>
		public void LoadAnimationFromUrl(string url)
		{
			// Same as LoadAnimation: the animation stays invisible until StartAnimation is called.
			animationView.LoadAnimationFromUrl(this, url);
			animationView.Visibility = Visibility.Invisible;
		}

		/// <summary>
		/// Do not use, will be removed in a future release.
		/// </summary>
		/// <param name="lottieAnimationElement">Ignored.</param>
		/// <param name="url">Ignored.</param>
		public void LoadAnimationFromUrl(LottieAnimationElement lottieAnimationElement, string url)
		{ }

		/// <summary>
		/// Plays the animation.
		/// </summary>
		/// <param name="loop">Repeat the animation once it ends (or not).</param>
		public void StartAnimation(bool loop)
		{
			// The placeholder is hidden only when RemoveOriginalImage is true and an image was
			// ever assigned; otherwise it stays on top of the animation.
			if (RemoveOriginalImage && imageView != null)
			{
				imageView.Visibility = Visibility.Invisible;
			}
			animationView.Visibility = Visibility.Visible;
			animationView.StartAnimation(loop);
		}

		/// <summary>
		/// Stops the animation.
		/// </summary>
		public void StopAnimation()
		{
			// Restores the placeholder under the same condition used in StartAnimation, so the two
			// calls mirror each other.
			if (RemoveOriginalImage && imageView != null)
			{
				imageView.Visibility = Visibility.Visible;
			}
			animationView.Visibility = Visibility.Invisible;
			animationView.StopAnimation();
		}
	}
}
