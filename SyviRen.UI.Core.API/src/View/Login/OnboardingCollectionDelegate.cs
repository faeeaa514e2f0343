using System;
using System.Collections.Generic;

using Cyrodor.UI.Core.API.Graphic;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement;
using SyviRen.UI.Core.API.Controller.Login;

namespace SyviRen.UI.Core.API.View.Login
{
	/// <summary>
	/// Supplies one full-size onboarding page per entry in Data. The OnboardingType value serves as
	/// both the view type and the item id.
	/// </summary>
	public class OnboardingCollectionDelegate : ICollectionDelegate
	{
		public List<OnboardingType> Data { get; set; } = new List<OnboardingType>();
		public event Action<OnboardingCommand> OnCommand = _ => { };

		//Index reference for the onboardingElements, is used to clear the delegates
		List<OnboardingElement> onboardingElements = new List<OnboardingElement>();

		public int Count => Data.Count;
		/// <summary>
		/// Gives each OnboardingType name its own view type, so adding an enum member raises this
		/// count automatically.
		/// </summary>
		public int ItemViewTypeCount => Enum.GetNames(typeof(OnboardingType)).Length;
		public void Dispose()
		{
			//Detaches the OnCommand delegates from the onboardingElements
			foreach (OnboardingElement item in onboardingElements)
			{
				// Removal needs the same handler that was added in GetView.
				item.OnCommand -= RaiseCommand;
			}

			//Removes all delegates
			OnCommand = _ => { };
			onboardingElements.Clear();
		}

		private void RaiseCommand(OnboardingCommand command) => OnCommand(command);

		/// <summary>
		/// The id is the page type itself, so Data holding the same type twice yields duplicate
		/// ids.
		/// </summary>
		public int GetItemId(int position) => (int)Data[position];

		public CollectionItemLayoutParams GetItemLayoutParams(int itemViewType) => new CollectionItemLayoutParams
		{
			WidthMode = SizeMode.Fill,
			HeightMode = SizeMode.Fill,
		};

		public int GetItemViewType(int position) => (int)Data[position];

		public IUIElement GetView(int itemViewType)
		{
			bool isMCSmart = AppType.Brand == Communication.Galaxie.AppBrand.MCSmart;

			//If the view types must be recycled they should be stored so they can be returned
			OnboardingType elementType = (OnboardingType)(itemViewType);
			string imageName = null;
			string text = null;//We have to initialize text to avoid compilation error
			GradientInfo backgroundColor = null;

			// A type without a case here leaves the image, text and background null.
			switch (elementType)
			{
				case OnboardingType.Browse:
					imageName = isMCSmart ? Images.Onboarding1Sellezo : Images.Onboarding1Sk;
					text = Resources.Strings.OnboardingInfoFindSong;
					backgroundColor = Values.ColorGetters.OnboardingColors.GetInstance().Background1;
					break;
				case OnboardingType.SongQueue:
					imageName = Images.Onboarding2;
					text = Resources.Strings.OnboardingInfoSongQueue;
					backgroundColor = Values.ColorGetters.OnboardingColors.GetInstance().Background2;
					break;
				case OnboardingType.Registration:
					imageName = Images.Onboarding4;
					text = Resources.Strings.OnboardingInfoRegister;
					backgroundColor = Values.ColorGetters.OnboardingColors.GetInstance().Background4;
					break;
				case OnboardingType.Upgrade:
					imageName = Images.Onboarding5;
					text = Resources.Strings.OnboardingInfoUpgrade;
					backgroundColor = Values.ColorGetters.OnboardingColors.GetInstance().Background5;
					break;
				case OnboardingType.UpgradeFree:
					imageName = Images.Onboarding5;
					//Upgrade free does not have a structured text field because of a separation of the text
					text = null;
					backgroundColor = Values.ColorGetters.OnboardingColors.GetInstance().Background5;
					break;
			}

			//Creates a new OnboardingElement and assigns the correct background color
			OnboardingElement newElement = new OnboardingElement(elementType, imageName, text)
			{
				WidthMode = SizeMode.Fill,
				HeightMode = SizeMode.Fill,
				GradientInfo = backgroundColor,
			};
			// This forwards to whatever handlers OnCommand holds when a command is raised, so
			// handlers subscribed later also reach pages that were already created.
			newElement.OnCommand += RaiseCommand;
			// Kept so Dispose can detach the handlers. The list grows with every created page
			// until Dispose clears it.
			onboardingElements.Add(newElement);

			return newElement;
		}

		public void UpdateView(IUIElement view, int itemViewType, int position)
		{
			if (view is OnboardingElement onboardingElement)
			{
				// The page count comes from Data each time, so the pager position follows changes
				// to the list.
				onboardingElement.UpdatePagerPosition(position, Data.Count);
			}
		}
	}
}
