/*
 * Maps platform-independent element types to delegates that build the matching Android view. Most
 * views are built on the application context; the web view, the loader and the switch are built on
 * the activity. MakeNativeObject looks up the element's runtime type and falls back to its direct
 * base type. When the base type matches, that delegate is also stored under the runtime type. It
 * then calls the delegate with the optional info dictionary. EnableLayoutDebug, AddComponent and
 * ReplaceComponent edit the same map, so their changes affect only objects made after the call.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Cyrodor.UI.Android.API.Component.ViewContainer;
using Cyrodor.UI.Android.API.Component.ViewContainer.Helper;
using Cyrodor.UI.Android.API.List;
using Cyrodor.UI.Android.API.Service;
using Cyrodor.UI.Core.API.Utils.Time;
using Cyrodor.UI.Android.API.Utils;
using Cyrodor.UI.Android.API.Views;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.List;
using Cyrodor.UI.Core.API.List.View;
using Cyrodor.UI.Core.API.Property;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Component;
using Cyrodor.UI.Core.API.UIElement.Container;
using static Android.Views.ViewGroup;
using Orientation = Android.Widget.Orientation;

namespace Cyrodor.UI.Android.API.Component.Factory {
	public class ComponentImplementorFactoryImp : IComponentImplementorFactory {

		readonly IContainer serviceContainer;

		/// <summary>
		/// Keyed by exact element type. Each delegate receives the additionalInfo passed to
		/// MakeNativeObject, which may be null; only the cell delegates read it.
		/// </summary>
		readonly Dictionary<Type, Func<Dictionary<string, object>, IDisposable>> constructorDictionnary = new Dictionary<Type, Func<Dictionary<string, object>, IDisposable>>();

		public ComponentImplementorFactoryImp(IContainer container) {
			serviceContainer = container;

			// Every delegate resolves its context from the container when it runs, not when it is
			// registered, so the current activity or context is used at creation time.
			constructorDictionnary.Add(typeof(UIElement), (info) => new global::Android.Views.View(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(ImageElement), (info) => {
				CyrodorAsyncImageView component = new CyrodorAsyncImageView(serviceContainer.GetService<AndroidApplicationContext>());
				component.SetAdjustViewBounds(true);
				component.ClipToOutline = true;
				return component;
			});
			constructorDictionnary.Add(typeof(ButtonElement), (info) => {
				Button component = new Button(serviceContainer.GetService<AndroidApplicationContext>())
				{
					TransformationMethod = null,
				};
				component.SetIncludeFontPadding(false);
				component.StateListAnimator = null;

				return component;
			});
			constructorDictionnary.Add(typeof(EditTextElement), (info) => {
				EditText component = new EditText(serviceContainer.GetService<AndroidApplicationContext>());
				component.SetIncludeFontPadding(false);
				component.SetCursorVisible(true);
				return component;
			});
			constructorDictionnary.Add(typeof(TextElement), (info) => {
				SCTextView component = new SCTextView(serviceContainer.GetService<AndroidApplicationContext>());
				component.SetIncludeFontPadding(false);
				component.TransformationMethod = null;
				return component;
			});
			// Enables JavaScript, DOM storage and saving form data on each new web view.
			constructorDictionnary.Add(typeof(WebViewElement), (info) => new global::Android.Webkit.WebView(serviceContainer.GetService<IActivityService>().Activity) {

				// Should allow Cookie and Session Storage
				// https://developer.android.com/reference/android/webkit/WebSettings.html#getSaveFormData()
				Settings = { SaveFormData = true ,
					JavaScriptEnabled = true,
					DomStorageEnabled = true
				}
			});
			constructorDictionnary.Add(typeof(SeekBarElement), (info) =>  new CyrodorSeekBar(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(UIElementAbsoluteContainer), (info) => new global::AndroidX.ConstraintLayout.Widget.ConstraintLayout(serviceContainer.GetService<AndroidApplicationContext>()));
			// A vertical stack with baseline alignment turned off.
			constructorDictionnary.Add(typeof(UIElementStackContainer), (info) => new PercentLinearLayout(serviceContainer.GetService<AndroidApplicationContext>()) {
				BaselineAligned = false,
				Orientation = Orientation.Vertical
			});
			constructorDictionnary.Add(typeof(LoaderElement), (info) => new ProgressBar(serviceContainer.GetService<IActivityService>().Activity) {
				Indeterminate = true
			});
			constructorDictionnary.Add(typeof(HeaderElement), (info) => new HeaderLayout(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(ImageButtonElement), (info) => new ImageButton(serviceContainer.GetService<AndroidApplicationContext>()));
			// FillViewport on both scroll views lets content smaller than the viewport stretch to
			// fill it.
			constructorDictionnary.Add(typeof(HorizontalScrollElement), (info) => new PercentHorizontalScrollView(serviceContainer.GetService<AndroidApplicationContext>()) { 
				FillViewport = true
			});
			constructorDictionnary.Add(typeof(VerticalScrollElement), (info) => new PercentScrollView(serviceContainer.GetService<AndroidApplicationContext>()) {
				FillViewport = true
			});
			constructorDictionnary.Add(typeof(ListElement), (info) => {
				CyrodorListView listView = new CyrodorListView(serviceContainer.GetService<AndroidApplicationContext>());
				listView.ChoiceMode = ChoiceMode.Single;
				return listView;
			});
			constructorDictionnary.Add(typeof(ToggleElement), (info) => new global::AndroidX.AppCompat.Widget.SwitchCompat(serviceContainer.GetService<IActivityService>().Activity));
			constructorDictionnary.Add(typeof(ToggleDescriptionComponent), (info) => new global::AndroidX.ConstraintLayout.Widget.ConstraintLayout(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(ImageTextButtonElement), (info) => new Button(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(ShapeElement), (info) => new ShapeView(serviceContainer.GetService<AndroidApplicationContext>()));
			// Reads info["heightId"] as a boxed int, converts it from dp to pixels and rounds it;
			// with null info, a missing key or a non-int value, creation throws. The width matches
			// the parent.
			constructorDictionnary.Add(typeof(UICellElement), (info) => new AndroidCellView(serviceContainer.GetService<AndroidApplicationContext>()) {
				LayoutParameters = new AbsListView.LayoutParams(LayoutParams.MatchParent,
						(int) System.Math.Round(AndroidUtils.ConvertDpToPixels((int) info["heightId"])))
			});
			constructorDictionnary.Add(typeof(CollectionElement), (info) => new RecyclerViewAccurateOffset(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(UIForegroundWindow), (info) => new CyrodorLayerView(serviceContainer.GetService<AndroidApplicationContext>()));
			//ConstraintLayout
			constructorDictionnary.Add(typeof(ConstraintContainer), (info) => new global::AndroidX.ConstraintLayout.Widget.ConstraintLayout(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(GuidelineElement), (info) => new global::AndroidX.ConstraintLayout.Widget.Guideline(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(BarrierElement), (info) => new global::AndroidX.ConstraintLayout.Widget.Barrier(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(ChainElement), (info) => new global::AndroidX.ConstraintLayout.Widget.Placeholder(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(MultilineStackElement), (info) => new CyrodorMultilineStackView(serviceContainer.GetService<AndroidApplicationContext>()));
			// The picker is wrapped in a theme by a fixed resource id, and its descendants are
			// blocked from taking focus.
			constructorDictionnary.Add(typeof(TimePickerElement), (info) => new TimePicker(new ContextThemeWrapper(serviceContainer.GetService<AndroidApplicationContext>(), 16974391))
			{
				DescendantFocusability = DescendantFocusability.BlockDescendants,
			});
			constructorDictionnary.Add(typeof(AppleSignInElement), (info) => new global::Android.Views.View(serviceContainer.GetService<AndroidApplicationContext>()));
			constructorDictionnary.Add(typeof(Cyrodor.UI.Core.API.Component.LottieAnimationElement), (info) => new LottieAnimationViewAndroid(serviceContainer.GetService<AndroidApplicationContext>()));
		}

		#region ComponentFactory
		/// <summary>
		/// Enables the layout debug.
		/// </summary>
		public void EnableLayoutDebug() {

			// Overwrites five existing entries with debug views: the layer window, the absolute
			// container, the constraint container, the toggle description and the cell. The cell
			// keeps the same heightId-based layout params as its normal delegate.
			constructorDictionnary[typeof(UIForegroundWindow)] = (info) => new CyrodorLayerViewDebug(serviceContainer.GetService<AndroidApplicationContext>());
			constructorDictionnary[typeof(UIElementAbsoluteContainer)] = (info) => new ConstraintLayoutDebug(serviceContainer.GetService<AndroidApplicationContext>());
			constructorDictionnary[typeof(ConstraintContainer)] = (info) => new ConstraintLayoutDebug(serviceContainer.GetService<AndroidApplicationContext>());
			constructorDictionnary[typeof(ToggleDescriptionComponent)] = (info) => new ConstraintLayoutDebug(serviceContainer.GetService<AndroidApplicationContext>());
			constructorDictionnary[typeof(UICellElement)] = (info) => new Cyrodor.UI.Android.API.List.AndroidCellViewDebug(serviceContainer.GetService<AndroidApplicationContext>()) {
					LayoutParameters = new AbsListView.LayoutParams(LayoutParams.MatchParent,
						(int) System.Math.Round(AndroidUtils.ConvertDpToPixels((int) info["heightId"])))
				};
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the type is already registered;
		/// ReplaceComponent overwrites instead.
		/// </summary>
		public void AddComponent(Type componentType, Func<Dictionary<string, object>, IDisposable> createComponent) {
			constructorDictionnary.Add(componentType, createComponent);
		}

		public void ReplaceComponent(Type componentType, Func<Dictionary<string, object>, IDisposable> createComponent) {
			constructorDictionnary[componentType] = createComponent;
		}

		/// <summary>
		/// Makes a IUIElement component.
		/// </summary>
		public TType MakeComponent<TType>() where TType : class {
			// Resolves TType from the service container; the native constructor map is not
			// involved.
			return serviceContainer.GetService<TType>();
		}

		public IDisposable MakeNativeObject(INativeProperty element, Dictionary<string, object> additionalInfo = null) {
			try {
				// First tries the element's exact runtime type.
				if (!constructorDictionnary.TryGetValue(element.GetType(), out Func<Dictionary<string, object>, IDisposable> createComponent)) {
					// Only the direct base type is tried, so a type two levels below a registered
					// one finds nothing. Then createComponent stays null, invoking it throws, and
					// the outer handler logs and rethrows.
					if (constructorDictionnary.TryGetValue(element.GetType().BaseType, out createComponent)) {
						try {
							// Caches the base type's delegate under the runtime type so the next
							// lookup hits directly. If Add fails, it is only logged and the found
							// delegate is still used.
							constructorDictionnary.Add(element.GetType(), createComponent);
						} catch ( System.Exception exp ) {
							System.Console.WriteLine("Element: " + element + " " + exp.ToString());
						}
					}
				}

				// The info dictionary is passed unchanged, including null.
				return createComponent(additionalInfo);
			} catch ( System.Exception e ) {
				// Logs the element and the exception, then rethrows with the original stack trace.
				System.Console.WriteLine("Element: " + element + " " + e.ToString());
				throw;
			}
		}

		#endregion
	}
}
