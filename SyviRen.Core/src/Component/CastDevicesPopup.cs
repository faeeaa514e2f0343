/*
 * Shows a dialog for choosing a cast device and keeps it in step with a device manager. ShowPopup
 * starts discovery and presents a dialog whose content holds a title, a current-device row with a
 * disconnect action when connected, the device list backed by CastDeviceCollectionDelegate, and a
 * cancel button. The manager's PropertyChanged event drives updates. A Devices change refreshes
 * the list without the selected device, while a SelectedDevice change discards and rebuilds the
 * whole content. Choosing a row connects at once, or first disconnects and posts the reconnect to
 * the UI thread queue. Element fields point at the current content and are replaced on each
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Communication.Galaxie;
using Cyrodor.Chromecast.Context;
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters.Component;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Threading;
using Cyrodor.UI.Core.API.Service;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Style;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.Component;

public class CastDevicesPopup : ICastDevicesPopup, IDisposable
{
    private readonly ICastDeviceManager castDeviceManager;
    private readonly CastDeviceCollectionDelegate collectionDelegate;
    private readonly IDialogPresenter dialogPresenter;
    private readonly ILocalNetworkAvailability localNetworkAvailability;
    private readonly IUIThreadQueue uiThreadQueue;
    private readonly ICastDevicesPopupColors colors = CastDevicesPopupColors.GetInstance();
    /// <summary>
    /// Every injected dependency passes through instanceHolder, which Dispose releases together
    /// with the popup.
    /// </summary>
    private readonly InstanceHolder instanceHolder = new();

    private ConstraintContainer contentContainer;
    private ICollectionElement devicesContainer;
    /// <summary>
    /// Kept so that a selected-device icon created by a later rebuild starts in the current paused
    /// state.
    /// </summary>
    private bool isPaused;

    private TextElement localNetworkUnavailableText;
    private ConstraintContainer mainContainer;

    private TextElement selectDeviceTitle;

    private SelectedCastDeviceIcon selectedCastIcon;
    private IUIElement selectedDeviceContainer;

    public CastDevicesPopup(IDialogPresenter dialogPresenter, ICastDeviceManager castDeviceManager,
        IUIThreadQueue uiThreadQueue, ILocalNetworkAvailability localNetworkAvailability)
    {
        this.dialogPresenter = instanceHolder.Hold(dialogPresenter);
        this.castDeviceManager = instanceHolder.Hold(castDeviceManager);
        this.uiThreadQueue = instanceHolder.Hold(uiThreadQueue);
        this.localNetworkAvailability = instanceHolder.Hold(localNetworkAvailability);
        // Subscribed from construction, so events can arrive before the popup is shown.
        // OnSelectedDeviceUpdated ignores them until BuildCastPopup has set mainContainer.
        this.castDeviceManager.PropertyChanged += OnCastDeviceManagerPropertyChanged;
        // One delegate serves the popup's whole lifetime and is reattached to each rebuilt list.
        collectionDelegate = new CastDeviceCollectionDelegate { OnDeviceSelected = OnDeviceSelected };
    }

    public bool IsPaused
    {
        get => isPaused;
        set
        {
            isPaused = value;
            // Null-conditional because the icon only exists while content with a connected device
            // has been built.
            selectedCastIcon?.UpdateSelectedCastState(value);
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void ShowPopup()
    {
        // Discovery starts before the dialog is built. The cancel button stops it.
        castDeviceManager.StartDiscovery();
        dialogPresenter.Show(BuildCastPopup());
    }

    protected virtual void Dispose(bool disposing)
    {
        // The event is unsubscribed only when disposing, but the held instances are released in
        // both cases.
        if (disposing) castDeviceManager.PropertyChanged -= OnCastDeviceManagerPropertyChanged;
        selectedCastIcon = null;
        instanceHolder.Dispose();
    }

    /// <summary>
    /// Builds fresh content and centres it in mainContainer with a maximum height of 400. Tablets
    /// also get a fixed height of 90% of the shorter screen side (for example 1000 gives 900), and
    /// phones get 90% of the parent height.
    /// </summary>
    private void AddContentContainer()
    {
        contentContainer = BuildCastDevicesListContent();
        mainContainer.AddChild(contentContainer);
        var constraintSet = new SCConstraintSet();
        constraintSet.Clone(mainContainer);
        constraintSet.ConstrainMaxHeight(contentContainer, 400);
        if (DeviceUtils.IsTablet)
            constraintSet.ConstrainHeight(contentContainer,
                (int)(DefaultStyles.ScreenShorterSide * 0.9f));
        else
            constraintSet.ConstrainPercentHeight(contentContainer, 0.9f);
        constraintSet.CenterHorizontally(contentContainer);
        constraintSet.CenterVertically(contentContainer);
        constraintSet.ApplyTo(mainContainer);
    }

    private ConstraintContainer BuildCastDevicesListContent()
    {
        // Connection state is read once per build. A later SelectedDevice change rebuilds
        // everything rather than toggling parts.
        var connected = castDeviceManager?.SelectedDevice != null;
        var isIos = DeviceUtils.Platform == Platform.IOS;
        var isSellezo = AppType.Brand == AppBrand.SELLEZO;

        var container = new ConstraintContainer(DialogStyles.DefaultDialogStyle)
        {
            HeightMode = SizeMode.Wrap,
            BackgroundColor = colors.DialogBackground,
            PaddingBottom = 0
        };

        // Horizontal guidelines at 12% and 96% of the height frame the layout. The title ends
        // above the top one and the cancel button ends at the bottom one.
        var topGuideLine = new GuidelineElement { Orientation = Orientation.Horizontal, PercentMargin = 0.12f };
        container.AddChild(topGuideLine);

        var bottomGuideLine = new GuidelineElement { Orientation = Orientation.Horizontal, PercentMargin = 0.96f };
        container.AddChild(bottomGuideLine);

        var castToTitle = new TextElement
        {
            Text = (connected ? Strings.CastPopupConnectedTo : Strings.CastPopupCastTo).ToUpperInvariant(),
            TextColor = colors.PopupTitle,
            Font = Fonts.BOLD.WithSize(FontDimensions.XXLARGE_FONT_SIZE),
            WidthMode = SizeMode.MatchParent
        };

        container.AddChild(castToTitle);

        devicesContainer = new CollectionElement
        {
            WidthMode = SizeMode.MatchParent,
            CollectionType = CollectionType.ListVertical,
            InitialPrefetchItemCount = 3,
            HasStableIds = true,
            MarginLeft = 15,
            MarginRight = 15
        };

        container.AddChild(devicesContainer);

        // Reattaching the shared delegate gives the new list whatever DeviceList it already holds.
        devicesContainer.CollectionDelegate = collectionDelegate;

        var cancelButton = new ButtonElement(ButtonStyle.DarkBackground)
        {
            WidthMode = SizeMode.Percent,
            WidthPercent = 0.8f,
            Text = Strings.CancelLabel
        };
        cancelButton.SetClickAction(() =>
        {
            castDeviceManager.StopDiscovery();
            dialogPresenter.DismissCurrentDialog();
        });
        container.AddChild(cancelButton);

        AirplayElement airplay = null;
        if (isIos)
        {
            airplay = new AirplayElement { WidthMode = SizeMode.MatchParent };
            container.AddChild(airplay);
        }

        // When a device is selected, a tappable row for it disconnects and closes the dialog. A
        // heading above the list appears only while the manager reports more than one device.
        if (connected)
        {
            selectedDeviceContainer = CreateSelectedDeviceComponent();
            selectedDeviceContainer.SetClickAction(() =>
            {
                castDeviceManager.Disconnect();
                dialogPresenter.DismissCurrentDialog();
            });
            container.AddChild(selectedDeviceContainer);

            selectDeviceTitle = new TextElement
            {
                Text = Strings.CastPopupSelectAnotherDevice.ToUpperInvariant(),
                TextColor = colors.SelectDeviceTitle,
                Font = Fonts.NORMAL.WithSize(FontDimensions.XLARGE_FONT_SIZE),
                WidthMode = SizeMode.MatchParent,
                Visibility = castDeviceManager?.Devices?.Count > 1 ? Visibility.Visible : Visibility.Gone
            };
            container.AddChild(selectDeviceTitle);
        }

        // Starts hidden. UpdateLocalNetworkTextVisibility shows it when the network check fails.
        localNetworkUnavailableText = new TextElement
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.Wrap,
            Text = isSellezo
                ? Strings.CastPopupLocalNetworkUnavailableSellezo
                : Strings.CastPopupLocalNetworkUnavailableSk,
            TextColor = colors.CastDeviceText,
            Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
            Visibility = Visibility.Gone,
            PaddingLeft = PaddingDimensions.SIDE_PADDING,
            PaddingRight = PaddingDimensions.SIDE_PADDING
        };

        container.AddChild(localNetworkUnavailableText);

        var constraintSet = new SCConstraintSet();
        constraintSet.Clone(container);

        constraintSet.ConstrainHeight(devicesContainer, -1);
        constraintSet.ConstrainHeight(localNetworkUnavailableText, -1);

        constraintSet.CenterHorizontally(devicesContainer);

        constraintSet.Connect(castToTitle, ConstraintSide.Bottom, topGuideLine, ConstraintSide.Top,
            5);

        constraintSet.Connect(cancelButton, ConstraintSide.Bottom, bottomGuideLine, ConstraintSide.Top);

        // Pinned to the list's top and bottom so the message covers the same area as the list.
        constraintSet.Connect(localNetworkUnavailableText, ConstraintSide.Top, devicesContainer,
            ConstraintSide.Top);

        constraintSet.Connect(localNetworkUnavailableText, ConstraintSide.Bottom, devicesContainer,
            ConstraintSide.Bottom);

        // When connected, the current-device row sits 5 below the top guideline, the heading 20
        // below that row, and the list 20 below the heading. Otherwise the list starts 10 below
        // the guideline.
        if (connected)
        {
            constraintSet.Connect(selectedDeviceContainer, ConstraintSide.Top, topGuideLine,
                ConstraintSide.Bottom, 5);
            constraintSet.Connect(selectDeviceTitle, ConstraintSide.Top, selectedDeviceContainer,
                ConstraintSide.Bottom,
                20);
            constraintSet.Connect(devicesContainer, ConstraintSide.Top, selectDeviceTitle,
                ConstraintSide.Bottom,
                20);
        }
        else
        {
            constraintSet.Connect(devicesContainer, ConstraintSide.Top, topGuideLine, ConstraintSide.Bottom,
                10);
        }

        // On iOS the airplay element sits between the list and the cancel button, 10 above the
        // button. Elsewhere the list ends 5 above the button.
        if (airplay != null)
        {
            constraintSet.Connect(devicesContainer, ConstraintSide.Bottom, airplay, ConstraintSide.Top);
            constraintSet.Connect(airplay, ConstraintSide.Bottom, cancelButton, ConstraintSide.Top, 10);
        }
        else
        {
            constraintSet.Connect(devicesContainer, ConstraintSide.Bottom, cancelButton, ConstraintSide.Top,
                5);
        }

        constraintSet.ApplyTo(container);
        // Runs after the fields point at this build's elements, so the list and network message
        // are filled for the new content.
        OnCastDevicesUpdated(castDeviceManager?.Devices);

        return container;
    }

    /// <summary>
    /// mainContainer fills the screen and is kept so that OnSelectedDeviceUpdated can swap its
    /// content.
    /// </summary>
    private IDialog BuildCastPopup()
    {
        mainContainer = new ConstraintContainer
        {
            WidthMode = SizeMode.MatchParent,
            HeightMode = SizeMode.MatchParent
        };
        AddContentContainer();

        return new CustomDialogBuilder().SetContent(mainContainer).Build();
    }

    /// <summary>
    /// Row layout: the icon at the start, the name 15 after it, and the disconnect text 15 after
    /// the name running to the end, all centred vertically.
    /// </summary>
    private IUIElement CreateSelectedDeviceComponent()
    {
        var container = new ConstraintContainer
        {
            WidthMode = SizeMode.MatchParent,
            BackgroundColor = colors.SelectedDeviceBackground,
            PaddingLeft = PaddingDimensions.SIDE_PADDING,
            PaddingRight = PaddingDimensions.SIDE_PADDING,
            MarginLeft = MarginDimensions.SMALL_MARGIN,
            MarginRight = MarginDimensions.SMALL_MARGIN,
            CornerRadius = 6
        };

        var castDeviceName = new TextElement
        {
            Text = castDeviceManager?.SelectedDevice?.Name,
            Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
            TextColor = colors.CastDeviceText,
            HeightMode = SizeMode.MatchParent,
            WidthMode = SizeMode.Wrap,
            TextAlignment = TextAlignment.Center
        };
        container.AddChild(castDeviceName);

        selectedCastIcon = new SelectedCastDeviceIcon();
        // Copies the stored paused state, since IsPaused may have been set before this icon
        // existed.
        selectedCastIcon.UpdateSelectedCastState(isPaused);
        container.AddChild(selectedCastIcon);

        var disconnect = new TextElement
        {
            Text = Strings.CastPopupDisconnect,
            Font = Fonts.BOLD.WithSize(FontDimensions.SMALL_FONT_SIZE),
            TextColor = colors.DisconnectText,
            HeightMode = SizeMode.MatchParent,
            WidthMode = SizeMode.MatchParent
        };
        container.AddChild(disconnect);

        var constraintSet = new SCConstraintSet();
        constraintSet.Clone(container);

        constraintSet.ConstrainWidth(castDeviceName, -1);
        constraintSet.CenterVertically(selectedCastIcon);
        constraintSet.CenterVertically(disconnect);
        constraintSet.CenterVertically(castDeviceName);

        constraintSet.Connect(selectedCastIcon, ConstraintSide.Start, null, ConstraintSide.Start);

        constraintSet.Connect(castDeviceName, ConstraintSide.Start, selectedCastIcon, ConstraintSide.End,
            15);

        constraintSet.Connect(castDeviceName, ConstraintSide.End, disconnect, ConstraintSide.Start, 15);

        constraintSet.Connect(disconnect, ConstraintSide.End, null, ConstraintSide.End);

        constraintSet.ApplyTo(container);
        return container;
    }

    private void OnCastDeviceManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only Devices and SelectedDevice changes are handled. Any other property name is ignored.
        if (e.PropertyName == nameof(castDeviceManager.Devices))
            OnCastDevicesUpdated(castDeviceManager.Devices);
        else if (e.PropertyName == nameof(castDeviceManager.SelectedDevice)) OnSelectedDeviceUpdated();
    }

    /// <summary>
    /// The network message is refreshed first, even for a null list, which leaves the delegate's
    /// list unchanged.
    /// </summary>
    private void OnCastDevicesUpdated(IImmutableList<CastDeviceItem> devices)
    {
        UpdateLocalNetworkTextVisibility();
        if (devices == null) return;
        if (selectDeviceTitle != null)
            selectDeviceTitle.Visibility = devices.Count > 1 ? Visibility.Visible : Visibility.Gone;
        // The selected device is dropped by its index in the manager's list. With devices A, B, C
        // and B at index 1, the list shown is A, C. An index of -1 keeps the list whole.
        var selectedDeviceIndex = castDeviceManager.GetDeviceIndex(castDeviceManager?.SelectedDevice?.Id);
        if (selectedDeviceIndex != -1)
        {
            var devicesWithoutSelected = devices.RemoveAt(selectedDeviceIndex);
            collectionDelegate.DeviceList = devicesWithoutSelected;
        }
        else
        {
            collectionDelegate.DeviceList = devices;
        }

        // devicesContainer is null until content is first built, and then only the delegate is
        // updated.
        devicesContainer?.Reload();
    }

    private void OnDeviceSelected(string deviceId)
    {
        // Any state other than the three listed falls through the switch and does nothing.
        switch (castDeviceManager.CastState)
        {
            case CastState.NotConnected:
                castDeviceManager.Connect(deviceId);
                dialogPresenter.DismissCurrentDialog();
                break;

            case CastState.Connecting:
            case CastState.Connected:
                castDeviceManager.Disconnect();
                // The reconnect and dismissal run later from the UI thread queue instead of inside
                // this call, after Disconnect has been issued.
                uiThreadQueue.Post(() =>
                {
                    castDeviceManager.Connect(deviceId);
                    dialogPresenter.DismissCurrentDialog();
                });
                break;
        }
    }

    /// <summary>
    /// Removes and disposes the old content and clears the icon so that IsPaused no longer touches
    /// it. It then builds content that reflects the new selection. Nothing happens before the popup
    /// is first shown.
    /// </summary>
    private void OnSelectedDeviceUpdated()
    {
        if (mainContainer != null)
        {
            mainContainer.RemoveChild(contentContainer);
            contentContainer.Dispose();
            selectedCastIcon = null;
            AddContentContainer();
        }
    }

    /// <summary>
    /// Returns at once if no content has been built. Otherwise visibility is set once the
    /// asynchronous check completes, on whatever element the field holds at that time.
    /// </summary>
    private async void UpdateLocalNetworkTextVisibility()
    {
        if (localNetworkUnavailableText == null) return;
        if (await localNetworkAvailability.Check())
            localNetworkUnavailableText.Visibility = Visibility.Gone;
        else
            localNetworkUnavailableText.Visibility = Visibility.Visible;
    }
}
