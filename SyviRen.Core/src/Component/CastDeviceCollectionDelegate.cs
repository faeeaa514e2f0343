/*
 * Supplies a collection element with cast-device rows. Count and UpdateView read DeviceList, which
 * the owner replaces as a whole. GetView builds an empty fixed-height row of icon plus name, and
 * UpdateView fills a row with the device at a position and wires its click to OnDeviceSelected
 * with that device's Id. A single view type is used, and each item's id is its position.
 */
using System;
using System.Collections.Immutable;
using SyviRen.Core.Cast;
using SyviRen.Core.Component;
using SyviRen.Core.Constants;
using SyviRen.Core.Values;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Style.Interface;

namespace SyviRen.Core.Component;

public class CastDeviceCollectionDelegate : ICollectionDelegate, IDisposable
{
    /// <summary>
    /// Row height in layout units, returned for every item by GetItemLayoutParams whatever view
    /// type is asked for.
    /// </summary>
    private static readonly int CELL_HEIGHT = 50;

    /// <summary>
    /// A null DeviceList reports zero rows, so nothing is bound before the owner assigns a list.
    /// </summary>
    public int Count => DeviceList?.Count ?? 0;

    /// <summary>
    /// There is only one row layout, which is why GetItemViewType returns 0 for every position.
    /// </summary>
    public int ItemViewTypeCount => 1;

    public IImmutableList<CastDeviceItem> DeviceList { get; set; }

    public Action<string> OnDeviceSelected { get; set; }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Ids are positions, so when the list changes, an id refers to whatever device now sits at
    /// that index.
    /// </summary>
    public int GetItemId(int position)
    {
        return position;
    }

    public CollectionItemLayoutParams GetItemLayoutParams(int itemViewType)
    {
        return new CollectionItemLayoutParams
        {
            Height = CELL_HEIGHT,
            WidthMode = SizeMode.MatchParent
        };
    }

    public int GetItemViewType(int position)
    {
        return 0;
    }

    /// <summary>
    /// Rows are created empty. Their text, icon and click action come only from UpdateView.
    /// </summary>
    public IUIElement GetView(int itemViewType)
    {
        return new CastDeviceView
        {
            HeightMode = SizeMode.MatchParent,
            WidthMode = SizeMode.MatchParent
        };
    }

    public void UpdateView(IUIElement view, int itemViewType, int position)
    {
        // The cast assumes the collection only passes back views created by GetView.
        var castDevicesView = (CastDeviceView)view;
        var device = DeviceList[position];

        castDevicesView.CastDeviceName.Text = device.Name;
        // The lambda captures this row's device, so a click reports that device's Id even after
        // DeviceList is replaced.
        castDevicesView.SetClickAction(() => OnDeviceSelected(device.Id));

        // Chromecast devices show the default cast icon and every other playback type shows the
        // DLNA connected icon. The icon is set on every bind, overriding the button image set in
        // the row constructor.
        castDevicesView.CastIcon.Image = device.PlaybackType == PlaybackType.Chromecast
            ? Image.FromResource(Images.DefaultCastDeviceIcon)
            : Image.FromResource(Images.DlnaCastDeviceConnectedIcon);
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    /// <summary>
    /// Row view: a 40x40 icon pinned to the top and 15 units from the start, then the device name
    /// 15 units after the icon and 3 units from the end.
    /// </summary>
    private sealed class CastDeviceView : ConstraintContainer
    {
        public CastDeviceView()
        {
            CastDeviceName = new TextElement
            {
                Font = Fonts.NORMAL.WithSize(FontDimensions.LARGE_FONT_SIZE),
                TextColor = Colors.WhiteColor,
                HeightMode = SizeMode.MatchParent,
                WidthMode = SizeMode.Wrap,
                TextAlignment = TextAlignment.Center
            };
            AddChild((IUIElement)CastDeviceName);

            CastIcon = new ImageElement
            {
                Width = 40,
                Height = 40,
                ContentMode = ContentMode.AspectFit,
                Image = Image.FromResource(Images.ButtonCast)
            };
            AddChild((IUIElement)CastIcon);

            var constraintSet = new SCConstraintSet();
            constraintSet.Clone(this);

            constraintSet.ConstrainWidth(CastDeviceName, -1);
            // The name is centred vertically on the icon rather than on the row.
            constraintSet.CenterVertically(CastDeviceName, CastIcon);

            constraintSet.Connect(CastIcon, ConstraintSide.Top, null, ConstraintSide.Top);
            constraintSet.Connect(CastIcon, ConstraintSide.Start, null, ConstraintSide.Start, 15);

            constraintSet.Connect(CastDeviceName, ConstraintSide.Start, CastIcon, ConstraintSide.End, 15);
            constraintSet.Connect(CastDeviceName, ConstraintSide.End, null, ConstraintSide.End, 3);

            constraintSet.ApplyTo(this);
        }

        public ITextElement CastDeviceName { get; }

        public IImageElement CastIcon { get; }
    }
}
