/*
 * Builds the My Karaoke page from three server lists: purchased songs, history and favorites.
 * GetMyKaraokeSections clears the three sections, then on the UI thread cancels pending requests
 * and starts all three at once. Each success handler turns its list into a Section, records the
 * raw list under the section label and calls CheckCollection. CheckCollection does nothing until
 * all three sections are set, so the last response to arrive builds the PageCollection and sets
 * Done. Resume, Retry and favorite changes made outside a pause each trigger this refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Communication.Galaxie;
using Communication.Galaxie.Model;
using SyviRen.Core.Constants;
using SyviRen.Core.Features;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Threading;

namespace SyviRen.Core.Model
{
	public class MyKaraokeModel : RetryModel
	{
		private readonly IFavoriteManager favoriteManager;
		private readonly IFeatureService featureService;
		private readonly IFlowNavigationHelper flowNavigationHelper;
		private readonly IRemoteQuery remoteQuery;
		/// <summary>
		/// Maps a section label to the raw list that section was built from, one entry per section.
		/// Entries are overwritten on each refresh and never removed.
		/// </summary>
		private readonly Dictionary<string, PaginatedListCore> sectionDictionary = new Dictionary<string, PaginatedListCore>(3);
		/// <summary>
		/// Reset at each refresh, so only the first failure among the three requests reaches
		/// SetErrorStatus.
		/// </summary>
		private bool alreadyHadErrorOnPomise;
		private Promise<PaginatedListCore, Error> favoritePromise;
		private Section favoriteSection;
		private Promise<PaginatedListCore, Error> historyPromise;
		private Section historySection;
		private PageCollection pageCollection;
		/// <summary>
		/// True from Pause until the end of ResumeTransitionComplete; favorite changes are ignored
		/// while it is set.
		/// </summary>
		private bool pause;
		private Promise<PaginatedListCore, Error> purchasedSongsPromise;
		private Section purchasedSongsSection;

		public MyKaraokeModel (IUIThreadQueue uiThread,
		                       IFlowNavigationHelper flowNavigationHelper,
		                       IFavoriteManager favoriteManager,
		                       IRemoteQuery remoteQuery,
		                       IFeatureService featureService) : base (uiThread)
		{
			this.flowNavigationHelper = InstanceHolder.Hold<IFlowNavigationHelper>(flowNavigationHelper);
			this.favoriteManager = InstanceHolder.Hold<IFavoriteManager>(favoriteManager);
			this.remoteQuery = InstanceHolder.Hold<IRemoteQuery>(remoteQuery);
			this.featureService = InstanceHolder.Hold<IFeatureService>(featureService);
		}

		public PageCollection PageCollection
		{
			get
			{
				return pageCollection;
			}
			set
			{
				if (value == pageCollection)
				{
					return;
				}

				pageCollection = value;
				NotifyPropertyChanged(nameof(PageCollection));
			}
		}

		public PaginatedListCore GetPaginatedListFor (Section homeSection)
		{
			// Returns null when no response has yet been recorded under this section's label.
			return sectionDictionary.ContainsKey(homeSection.Label) ? sectionDictionary[homeSection.Label] : null;
		}

		public override void OnCreate ()
		{
			base.OnCreate();
			favoriteManager.FavoriteChanged += FavoriteManagerOnFavoriteChanged;

			// OnCreate starts no request; sections are fetched on resume, on retry or after a
			// favorite change.
			Status = LoadingStatus.Loading;
		}

		public override void Pause ()
		{
			base.Pause();
			pause = true;
		}

		public override void PauseTransitionComplete ()
		{
			base.PauseTransitionComplete();
			// The built page is dropped while hidden and rebuilt by the fetch that runs on resume.
			PageCollection = null;
		}

		public override void ResumeTransitionComplete ()
		{
			base.ResumeTransitionComplete();
			GetMyKaraokeSections();
			pause = false;
		}

		public override void Retry ()
		{
			base.Retry();
			GetMyKaraokeSections();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing stops favorite changes from triggering refreshes after disposal.
				favoriteManager.FavoriteChanged -= FavoriteManagerOnFavoriteChanged;

				purchasedSongsPromise?.Cancel();
				purchasedSongsSection = null;
				historyPromise?.Cancel();
				historySection = null;
				favoritePromise?.Cancel();
				favoriteSection = null;
			}

			base.Dispose(disposing);
		}

		private void CheckCollection ()
		{
			// Waits for all three sections. GetMyKaraokeSections nulls them first, so the previous
			// set cannot satisfy this check on its own.
			if (historySection != null && favoriteSection != null && purchasedSongsSection != null)
			{
				bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

				PageCollection pageCollection = new PageCollection();

				// We need to change the default positions to put the favorite section at the end
				purchasedSongsSection.Position = 0;
				historySection.Position = 1;
				favoriteSection.Position = 2;

				// Add purchased songs section if needed
				if (purchasedSongsSection.SectionItems.Count > 0)
				{
					pageCollection.SectionList.Add(purchasedSongsSection);
				}

				string historyImage = isSELLEZO ? Images.MyKaraokeCategoryHistory : Images.MyKaraokeCategoryHistorySk;
				// Check if the user have the Metadata Feature
				if (FeatureService.Service.HasFeature(Feature.MyHistory))
				{
					// Has to be displayed even if empty!
					if (historySection.SectionItems.Count > 0)
					{
						pageCollection.SectionList.Add(historySection);
					}
					else
					{
						CustomListItem customListItem = new CustomListItem { Type = SKItemType.EmptyItem, HomeImage = historyImage, Name = string.Empty };
						historySection.SectionItems.Add(customListItem);
						pageCollection.SectionList.Add(historySection);
					}
				}
				else
				{
					CustomListItem customListItem = CreateSubscribeItemList(historyImage);
					historySection.SectionItems.Clear();
					historySection.SectionItems.Add(customListItem);
					pageCollection.SectionList.Add(historySection);
				}

				string favoriteImage = isSELLEZO ? Images.MyKaraokeCategoryFavoriteSong : Images.MyKaraokeCategoryFavoriteSongSk;
				// Check if the user have the Favorite Feature
				if (FeatureService.Service.HasFeature(Feature.MyPreferences))
				{
					// Has to be displayed even if empty!
					if (favoriteSection.SectionItems.Count > 0)
					{
						pageCollection.SectionList.Add(favoriteSection);
					}
					else
					{
						CustomListItem customListItem = new CustomListItem {Type = SKItemType.EmptyItem, HomeImage = favoriteImage, Name = string.Empty};
						favoriteSection.SectionItems.Add(customListItem);
						pageCollection.SectionList.Add(favoriteSection);
					}
				}
				else
				{
					CustomListItem customListItem = CreateSubscribeItemList(favoriteImage);
					favoriteSection.SectionItems.Clear();
					favoriteSection.SectionItems.Add(customListItem);
					pageCollection.SectionList.Add(favoriteSection);
				}

				// Set the page collection
				PageCollection = pageCollection;
				Status = LoadingStatus.Done;
			}
		}

		private CustomListItem CreateSubscribeItemList (string image)
		{
			// Tile that opens the subscription flow, logged under the My Karaoke tab tag.
			CustomListItem customListItem = new CustomListItem
			{
				Type = SKItemType.CustomItem,
				HomeImage = image,
				Name = Strings.SubscribeSwimlaneTile,
				ClickAction = () => flowNavigationHelper.StartSubscriptionFlowWithLog("Page_MyKaraokeTab")
			};
			return customListItem;
		}

		private void FavoriteManagerOnFavoriteChanged (object sender, FavoriteChangedEventArgs favoriteChangedEventArgs)
		{
			if (!pause)
			{
				GetMyKaraokeSections();
			}
		}

		private void GetMyKaraokeSections ()
		{
			// Cleared synchronously, before the posted work runs, so CheckCollection waits for
			// fresh responses.
			purchasedSongsSection = null;
			historySection = null;
			favoriteSection = null;

			UIThread.Post(() =>
			{
				purchasedSongsPromise?.Cancel();
				historyPromise?.Cancel();
				favoritePromise?.Cancel();

				alreadyHadErrorOnPomise = false;
				purchasedSongsPromise = remoteQuery.KaraokeGetPurchasedSongs();
				purchasedSongsPromise.OnThen += ParsePurchasedSongsItems;
				purchasedSongsPromise.OnOtherwise += SetErrorStatusOnce;

				historyPromise = remoteQuery.GetHistory();
				historyPromise.OnThen += ParseHistoryItems;
				historyPromise.OnOtherwise += SetErrorStatusOnce;

				favoritePromise = remoteQuery.GetFavorites(LikeableType.KaraokeSong);
				favoritePromise.OnThen += ParseFavoriteItems;
				favoritePromise.OnOtherwise += SetErrorStatusOnce;

				// Loading is set only if at least one request is still pending after its handlers
				// are attached.
				if (!purchasedSongsPromise.IsResolved() || !historyPromise.IsResolved() || !favoritePromise.IsResolved())
				{
					Status = LoadingStatus.Loading;
				}
			});
		}

		private void ParseFavoriteItems (PaginatedListCore paginatedList)
		{
			favoriteSection = ParseItems(Strings.FavoriteSongs, paginatedList);
			// Keyed by the localized label, which is the same key GetPaginatedListFor reads back.
			sectionDictionary[favoriteSection.Label] = paginatedList;
			CheckCollection();
		}

		private void ParseHistoryItems (PaginatedListCore paginatedList)
		{
			historySection = ParseItems(Strings.MyHistory, paginatedList);
			sectionDictionary[historySection.Label] = paginatedList;
			CheckCollection();
		}

		private Section ParseItems (string name, PaginatedListCore paginatedList)
		{
			bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

			Section section = new Section
			{
				Label = name,
				LinkLabel = isSELLEZO ? Strings.More : Strings.ViewAll.ToUpper(),
				SectionType = SectionType.KaraokeSong
			};

			// Each entry's Data is cast to KaraokeSong, so a list holding any other type throws
			// InvalidCastException.
			List<KaraokeSong> karaokeSongList = paginatedList.Items.Select(pli =>
			{
				KaraokeSong karaokeSong = (KaraokeSong) pli.Data;
				return karaokeSong;
			}).ToList();

			foreach (KaraokeSong karaokeSong in karaokeSongList)
			{
				section.SectionItems.Add(new SectionItem
				{
					KaraokeSong = karaokeSong
				});
			}

			return section;
		}

		private void ParsePurchasedSongsItems (PaginatedListCore paginatedList)
		{
			purchasedSongsSection = ParseItems(Strings.PurchasedSongs, paginatedList);

			// Android trace: with the payment feature, songs [a, b] become [buy, a, b] and an
			// empty list stays empty. Without the feature, an empty list becomes [buy, empty
			// placeholder] and [a] becomes [buy, a].
			if (DeviceUtils.Platform == Platform.Android)
			{
				bool isSELLEZO = AppType.Brand == AppBrand.SELLEZO;

				CustomListItem customListItem = new CustomListItem
				{
					Type = SKItemType.CustomItem,
					HomeImage = isSELLEZO ? Images.MyKaraokeBuySongs : Images.MyKaraokeBuySongsSk,
					Name = Strings.BuySongs,
					ClickAction = () => flowNavigationHelper.CommandManager.GoToUrl(isSELLEZO ? Strings.KaraokeSELLEZOUrlAbout : Strings.KaraokeUrlAbout)
				};

				// Check if user have Karaoke Feature
				if (featureService.HasFeature(Feature.KaraokePaymentMode))
				{
					// Add Buy Songs Item only if section is not empty
					if (purchasedSongsSection.SectionItems.Count > 0)
					{
						// Insert Buy Songs Item at the beginning of the section
						purchasedSongsSection.SectionItems.Insert(0, customListItem);
					}
				}
				else
				{
					// Add Empty Category Item if section is empty
					if (purchasedSongsSection.SectionItems.Count == 0)
					{
						string image = isSELLEZO ? Images.MyKaraokeCategoryBuy : Images.MyKaraokeCategoryBuySk;
						CustomListItem customEmptyCategoryListItem = new CustomListItem
						{
							Type = SKItemType.EmptyItem,
							HomeImage = image,
							Name = Strings.PurchasedSongsEmptyText
						};

						purchasedSongsSection.SectionItems.Insert(0, customEmptyCategoryListItem);
					}

					// Insert Buy Songs Item at the beginning of the section
					purchasedSongsSection.SectionItems.Insert(0, customListItem);
				}
			}

			// Recorded after the tiles are inserted, but the dictionary keeps the raw server list,
			// not the section items.
			sectionDictionary[purchasedSongsSection.Label] = paginatedList;
			CheckCollection();
		}

		private void SetErrorStatusOnce (Error error)
		{
			if (!alreadyHadErrorOnPomise)
			{
				SetErrorStatus(error);
				alreadyHadErrorOnPomise = true;
			}
		}
	}
}
