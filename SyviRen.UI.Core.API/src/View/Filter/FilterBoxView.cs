/*
 * Shows a collapsible filter bar. A 60-high toggle row shows a summary of the current picks, and
 * clicking it animates the view's height between the collapsed size and an expanded size that
 * grows by 55 for each filter row built. The constructor reads the flags passed in to pick which
 * filter kinds get a row, and clicking a row raises OnFilterPressed with its kind. Callers send
 * chosen values back through UpdateFilterLabel, which rewrites that row's value label and rebuilds
 * the summary. Rows start fully transparent, and each toggle fades them in or out with staggered
 * delays.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.UI.Core.API.Controller;
using SyviRen.UI.Core.API.Values;
using SyviRen.UI.Core.API.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Style.Interface;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.Utils;

namespace SyviRen.UI.Core.API.View.Filter
{
    public class FilterBoxView : UIElementAbsoluteContainer
    {
        /// <summary>
        /// Height of the toggle bar and of the whole view when collapsed; also the starting value
        /// of filterExpandedSize.
        /// </summary>
        private const int FILTER_COLLAPSED_SIZE = 60;

        private UIElementStackContainer filterBox;
        private TextElement filterSummary;

        /// <summary>
        /// Height animation for expanding and collapsing; OnExpandClick cancels and replaces it on
        /// every click.
        /// </summary>
        private IntPropertyAnimation filterContainerExpansion;

        private ImageElement filterExpandButton;

        private ConstraintContainer filterToggleContainer;

        /// <summary>
        /// Starts at the collapsed height and CreateFilter adds 55 per row, so with three filters
        /// it ends at 60 + 3 * 55 = 225.
        /// </summary>
        private int filterExpandedSize = FILTER_COLLAPSED_SIZE;
        /// <summary>
        /// Read as the state before the click throughout OnExpandClick, and flipped only at its
        /// end.
        /// </summary>
        private bool isFilterExpanded;
        /// <summary>
        /// Shown filter kinds in the order Enum.GetValues yields them, which fixes both row order
        /// and the order of the fade delays.
        /// </summary>
        private readonly List<FilterTypes> filterList = new List<FilterTypes>();

        /// <summary>
        /// Kinds with no row keep a null value here, which is why UpdateFilterLabel and Dispose
        /// check for null. UpdateFilterSummary reads the Sort entry directly, so Sort needs to be
        /// among the flags given to the constructor.
        /// </summary>
        private readonly Dictionary<FilterTypes, FilterBoxData> filterDictionary
            = new Dictionary<FilterTypes, FilterBoxData>
            { { FilterTypes.Sort, null },
              { FilterTypes.Era, null },
              { FilterTypes.Genre, null },
              { FilterTypes.Language, null } };

        public FilterBoxView(FilterTypes filtersUsed)
        {
            foreach (FilterTypes filterType in Enum.GetValues(typeof(FilterTypes)))
            {
                // None is excluded explicitly so it never gets a row; for example, Sort | Genre
                // yields the list [Sort, Genre].
                if (filterType != FilterTypes.None && filtersUsed.HasFlag(filterType))
                {
                    filterList.Add(filterType);
                }
            }

            ISongListColors songListColors = SongListColors.GetInstance();

            WidthMode = SizeMode.FILL_PARENT;
            // Starts collapsed; only OnExpandClick changes the height afterwards.
            Height = FILTER_COLLAPSED_SIZE;

            BackgroundColor = songListColors.FilterBoxBackground;
            BorderWidth = 0;


            AddFilterComponents();
        }

        /// <summary>
        /// Initialised with an empty handler so rows can raise it without a null check.
        /// </summary>
        public event Action<FilterTypes> OnFilterPressed = _ => { };

        protected void AddFilterComponents()
        {
            var isBrandSc = AppType.Brand == AppBrand.SC;
            ISongListColors songListColors = SongListColors.GetInstance();
            //Filter Box Container
            filterBox = new UIElementStackContainer
            {
                HeightMode = SizeMode.WRAP_CONTENT,
                WidthMode = SizeMode.FILL_PARENT,
                VerticalLayoutGravity = LayoutGravity.BOTTOM,
                Orientation = Orientation.VERTICAL,
                MarginBottom = MarginDimensions.XSMALL_MARGIN,
                MarginLeft = MarginDimensions.LARGE_MARGIN
            };
            // Anchored to the bottom of this view, so the rows sit below the toggle bar once the
            // height grows to filterExpandedSize.
            AddChild(filterBox);

            //Filter Toggle Bar
            filterToggleContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.FILL_PARENT,
                Height = FILTER_COLLAPSED_SIZE
            };
            AddChild(filterToggleContainer);
            // A click anywhere on the toggle bar runs OnExpandClick.
            filterToggleContainer.SetClickAction(OnExpandClick, true);

            filterExpandButton = new ImageElement
            {
                Width = 50,
                Height = 40,
                MarginTop = 10,
                PaddingLeft = 10,
                PaddingRight = 20,
                Image = Image.FromResource(isBrandSc ? Images.ArrowDownSk : Images.ArrowDownSk),
                BorderWidth = 0
            };

            // Rows must exist before UpdateFilterSummary runs, because it reads each row's
            // CurrentFilter text.
            foreach (FilterTypes filterType in filterList)
            {
                filterDictionary[filterType] = CreateFilter(filterType);
                filterBox.AddChild(filterDictionary[filterType].FilterBox);
            }

            //Current Picks
            filterSummary = new TextElement
            {
                Height = 40,
                MarginLeft = 10,
                MarginTop = 10,
                AdjustFontSizeToWidth = true,
                LineBreak = LineBreak.TAIL,
                TextAlignment = TextAlignment.MIDDLE_LEFT,
                Font = Fonts.LIGHT.WithSize(15),
                TextColor = songListColors.FilterTitle,
                Visibility = Visibility.VISIBLE
            };

            UpdateFilterSummary();

            filterToggleContainer.AddChild(filterSummary);
            filterToggleContainer.AddChild(filterExpandButton);

            // The expand button is pinned to the right edge, and the summary spans from 10 past
            // the left edge up to the button. Its width is set to -1 so that these connections
            // size it.
            var toggleConstraints = new SCConstraintSet();
            toggleConstraints.Clone(filterToggleContainer);
            toggleConstraints.Connect(filterExpandButton, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT);
            toggleConstraints.Connect(filterSummary, ConstraintSide.RIGHT, filterExpandButton, ConstraintSide.LEFT);
            toggleConstraints.Connect(filterSummary, ConstraintSide.LEFT, null, ConstraintSide.LEFT, 10);
            toggleConstraints.ConstrainWidth(filterSummary, -1);
            toggleConstraints.ApplyTo(filterToggleContainer);
        }

        /// <summary>
        /// Builds one row: a transparent clickable container holding a right-side arrow and a
        /// stacked title and current-value label. It adds 55 to filterExpandedSize each time, so it
        /// should be called once per shown filter.
        /// </summary>
        protected FilterBoxData CreateFilter(FilterTypes filterType)
        {
            var isBrandSc = AppType.Brand == AppBrand.SC;
            ISongListColors songListColors = SongListColors.GetInstance();
            var filterContainer = new ConstraintContainer
            {
                Height = 55,
                WidthMode = SizeMode.FILL_PARENT,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                Opacity = 0,
                Visibility = Visibility.VISIBLE
            };
            // The lambda captures filterType, so each row reports its own kind.
            filterContainer.SetClickAction(() => { OnFilterPressed(filterType); }, true);

            var arrowIcon = new ImageElement
            {
                Height = 55,
                Width = 55,
                Padding = 15,
                Image = Image.FromResource(isBrandSc ? Images.ArrowRightSellezo : Images.ArrowRightSk)
            };
            filterContainer.AddChild(arrowIcon);

            var container = new UIElementStackContainer
            {
                HeightMode = SizeMode.FILL_PARENT,
                WidthMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.LEFT
            };
            // Matches the row's fixed Height of 55, keeping the expanded size equal to the toggle
            // bar plus all rows.
            filterExpandedSize = filterExpandedSize + 55;
            filterContainer.AddChild(container);

            var filterContainerConstraints = new SCConstraintSet();
            filterContainerConstraints.Clone(filterContainer);
            filterContainerConstraints.Connect(arrowIcon, ConstraintSide.RIGHT, null, ConstraintSide.RIGHT);
            filterContainerConstraints.Connect(container, ConstraintSide.LEFT, null, ConstraintSide.LEFT);
            filterContainerConstraints.ApplyTo(filterContainer);

            var filterType1Text = new TextElement
            {
                Height = 25,
                WidthMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                VerticalLayoutGravity = LayoutGravity.LEFT,
                Text = GetFilterName(filterType),
                TextColor = songListColors.FilterTitle,
                Font = Fonts.LIGHT.WithSize(15),
                Opacity = 1f
            };

            container.AddChild(filterType1Text);

            // Sort starts on the most-popular text and every other kind on the all text;
            // UpdateFilterSummary treats the all text as no selection.
            var filterType1Selected = new TextElement
            {
                Height = 30,
                WidthMode = SizeMode.WRAP_CONTENT,
                HorizontalLayoutGravity = LayoutGravity.LEFT,
                VerticalLayoutGravity = LayoutGravity.LEFT,
                Text = filterType != FilterTypes.Sort ? Resources.Strings.FilterAll : Resources.Strings.FilterMostPopular,
                TextColor = songListColors.FilterTitle,
                Font = Fonts.SEMIBOLD.WithSize(20),
                Opacity = 1f,
                Padding = 2
            };
            container.AddChild(filterType1Selected);

            return new FilterBoxData
            {
                FilterBox = filterContainer,
                CurrentFilter = filterType1Selected,
                FilterType = filterType
            };
        }

        /// <summary>
        /// Fades one row's opacity to toValue over 150 ms after startDelay. The caller starts the
        /// animation and keeps it in FilterBoxAnimation so it can be cancelled or disposed.
        /// </summary>
        protected static FloatPropertyAnimation CreateFilterAnimation(ConstraintContainer specificFilterBox, AnimationEasing ease, float toValue, int startDelay)
        {
            var anim = new FloatPropertyAnimation(specificFilterBox)
            {
                PropertyGetter = () => specificFilterBox.Opacity,
                PropertySetter = v => { specificFilterBox.Opacity = v; },
                Duration = 150,
                Interpolator = ease,
                ToValue = toValue,
                StartDelay = startDelay
            };

            return anim;
        }

        public void UpdateFilterLabel(FilterData filterToApply)
        {
            // A kind with no row is skipped, but the summary is still rebuilt.
            if (filterDictionary.TryGetValue(filterToApply.FilterType, out FilterBoxData filterBoxData) && filterBoxData != null)
            {
                filterBoxData.CurrentFilter.Text = filterToApply.Name;
            }

            UpdateFilterSummary();
        }

        /// <summary>
        /// Disposes the height animation and every row's fade animation, then empties the
        /// dictionary before base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            filterContainerExpansion?.Dispose();
            filterContainerExpansion = null;

            foreach (FilterBoxData filterBoxData in filterDictionary.Values)
            {
                if (filterBoxData != null)
                {
                    filterBoxData.FilterBoxAnimation?.Dispose();
                    filterBoxData.FilterBoxAnimation = null;
                }
            }

            filterDictionary.Clear();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Supplies each row's title; any kind not listed gets an empty string.
        /// </summary>
        protected string GetFilterName(FilterTypes filterType)
        {
            switch (filterType)
            {
                case FilterTypes.Sort:
                    return Resources.Strings.FilterSortingOrder;
                case FilterTypes.Era:
                    return Resources.Strings.FilterEra;
                case FilterTypes.Genre:
                    return Resources.Strings.FilterGenre;
                case FilterTypes.Language:
                    return Resources.Strings.FilterLanguage;
                default:
                    return string.Empty;
            }
        }

        protected void OnExpandClick()
        {
            var isBrandSc = AppType.Brand == AppBrand.SC;
            // Cancelling the running height animation lets a quick second click reverse from the
            // current height instead of two animations competing.
            filterContainerExpansion?.Cancel();

            // The target comes from the state before the flip: collapsed goes to
            // filterExpandedSize, expanded goes back to 60.
            filterContainerExpansion = new IntPropertyAnimation(this)
            {
                PropertyGetter = () => Height,
                PropertySetter = v => { Height = v; },
                Duration = 250,
                Interpolator = AnimationEasing.EASE_OUT_SINE,
                ToValue = isFilterExpanded ? FILTER_COLLAPSED_SIZE : filterExpandedSize,
                StartDelay = 0
            };

            filterContainerExpansion.Start();

            // On collapse the rows fade out in list order, with delays 0, 50, 100 and so on.
            if (isFilterExpanded)
            {
                var startDelay = 0;
                foreach (FilterTypes filterType in filterList)
                {
                    FilterBoxData filterData = filterDictionary[filterType];

                    filterData.FilterBoxAnimation?.Cancel();

                    filterData.FilterBoxAnimation =
                        CreateFilterAnimation(filterData.FilterBox, AnimationEasing.EASE_IN_OUT_CUBIC, 0.0f, startDelay);
                    startDelay += 50;
                    filterData.FilterBoxAnimation.Start();
                }
            }
            else
            {
                // On expand the delays count down from 50 * count; with three rows they are 150,
                // 100 and 50, so the last row fades in first.
                var startDelay = 50 * filterList.Count;
                foreach (FilterTypes filterType in filterList)
                {
                    FilterBoxData filterData = filterDictionary[filterType];

                    filterData.FilterBoxAnimation?.Cancel();

                    filterData.FilterBoxAnimation =
                        CreateFilterAnimation(filterData.FilterBox, AnimationEasing.EASE_OUT_SINE, 1.0f, startDelay);
                    startDelay -= 50;
                    filterData.FilterBoxAnimation.Start();
                }
            }


            // The icon shows the new state: a down arrow after collapsing and an up arrow after
            // expanding.
            filterExpandButton.Image = isFilterExpanded ? Image.FromResource(isBrandSc ? Images.ArrowDownSk : Images.ArrowDownSk)
                                                        : Image.FromResource(isBrandSc ? Images.ArrowUpSk : Images.ArrowUpSk);

            // Flipped last because every step above reads the old state.
            isFilterExpanded = !isFilterExpanded;
        }

        /// <summary>
        /// Starts from the Sort label and appends " - " plus the value of each other filter not set
        /// to the all text. For example, Sort label S, Era label E and Genre at all give "S - E".
        /// </summary>
        private void UpdateFilterSummary()
        {
            var summaryText = filterDictionary[FilterTypes.Sort].CurrentFilter.Text;
            foreach (FilterTypes filterType in filterList)
            {
                if (filterType != FilterTypes.Sort)
                {
                    string currentFilter = filterDictionary[filterType].CurrentFilter.Text;
                    if (currentFilter != Resources.Strings.FilterAll)
                    {
                        summaryText += " - " + currentFilter;
                    }
                }
            }

            ISongListColors songListColors = SongListColors.GetInstance();
            var attributes = new TextAttributes
            {
                Font = Fonts.BOLD.WithSize(15),
                TextColor = songListColors.FilterTitle
            };
            // Both the Sort label with a trailing " -" and the bare label are passed, so the bold
            // part matches whether or not other values follow it.
            var boldParts =
                new[] { filterDictionary[FilterTypes.Sort].CurrentFilter.Text + " -", filterDictionary[FilterTypes.Sort].CurrentFilter.Text };

            filterSummary.AttributedText = filterSummary.MakeAttributedText(summaryText, boldParts, attributes);
        }

        /// <summary>
        /// Per-row state: the value label that UpdateFilterLabel rewrites, the clickable row
        /// container, its current fade animation and its filter kind.
        /// </summary>
        protected class FilterBoxData
        {
            public TextElement CurrentFilter { get; set; }

            public ConstraintContainer FilterBox { get; set; }

            public FloatPropertyAnimation FilterBoxAnimation { get; set; }

            public FilterTypes FilterType { get; set; }
        }
    }
}
