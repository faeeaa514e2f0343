/*
 * Shows a collapsible filter panel with a fixed-height bar and a stack of rows, one per filter
 * type set in the constructor's flags. The bar holds a one-line summary of the current choices and
 * an arrow. The constructor fills filterList first, then AddFilterComponents builds one
 * FilterBoxData per listed type into filterDictionary and adds its row to the stack. Tapping the
 * bar runs OnExpandClick, which animates the view's Height between the collapsed and expanded
 * sizes and fades the rows in or out one after another. Tapping a row raises OnFilterPressed, and
 * the chosen value comes back through UpdateFilterLabel, which rewrites that row's value text and
 * rebuilds the summary.
 */
using System;
using System.Collections.Generic;
using Communication.Galaxie;
using SyviRen.Core.Constants;
using SyviRen.Core.Controller;
using SyviRen.Core.Filter;
using SyviRen.Core.Resources;
using SyviRen.Core.Settings;
using SyviRen.Core.Values;
using SyviRen.Core.Values.ColorGetters;
using Cyrodor.UI.Core.API.Animation;
using Cyrodor.UI.Core.API.Animation.Implementation;
using Cyrodor.UI.Core.API.Extension;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.UIElement.Container;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Component;
using Cyrodor.UI.Core.API.Style.Interface;
using Image = Cyrodor.UI.Core.API.UIElement.Image;

namespace SyviRen.Core.View.Filter
{
    /// <summary>
    /// Only Height changes at run time. When collapsed it equals the toggle bar's height, because
    /// both use FILTER_COLLAPSED_SIZE.
    /// </summary>
    public class FilterBoxView : UIElementAbsoluteContainer
    {
        /// <summary>
        /// Height of the toggle bar and of the collapsed view, and the starting value of
        /// filterExpandedSize before any rows are added.
        /// </summary>
        private const int FILTER_COLLAPSED_SIZE = 60;

        /// <summary>
        /// Starts with an empty handler, so the row click actions can call Invoke without a null
        /// check even when nobody has subscribed.
        /// </summary>
        public event Action<FilterTypes> OnFilterPressed = a => { };
        
        /// <summary>
        /// All four keys exist from the start, so indexer reads for these types never throw. Types
        /// not picked in the constructor keep a null value, which UpdateFilterLabel and Dispose
        /// both skip.
        /// </summary>
        private readonly Dictionary<FilterTypes, FilterBoxData> filterDictionary = new Dictionary<FilterTypes, FilterBoxData>
        {
            { FilterTypes.Sort, null },
            { FilterTypes.Era, null },
            { FilterTypes.Genre, null },
            { FilterTypes.Language, null }
        };

        private UIElementStackContainer filterBox;

        private TextElement       filterSummary;
        private IntPropertyAnimation   filterContainerExpansion;
        private ImageElement      filterExpandButton;
        /// <summary>
        /// Each CreateFilter call adds 55, the row height. With three filters it ends at 60 + 3 ×
        /// 55 = 225, the target height when expanding.
        /// </summary>
        private int               filterExpandedSize = FILTER_COLLAPSED_SIZE;
        private ConstraintContainer  filterToggleContainer;
        
        /// <summary>
        /// Holds the used types in enum order. This order sets the stacking order of the rows, the
        /// summary order and the fade delays.
        /// </summary>
        private List<FilterTypes> filterList = new List<FilterTypes>();

        /// <summary>
        /// Starts false, so the first tap expands. OnExpandClick flips it only after choosing its
        /// animation targets from the old value.
        /// </summary>
        private bool isFilterExpanded;

        //------------------------------------------------------------------------------------//
        //                               CONSTRUCTORS
        //------------------------------------------------------------------------------------//
        
        public FilterBoxView(FilterTypes filtersUsed)
        {
            // Enum.GetValues returns the values in ascending numeric order, which filterList
            // keeps.
            Array enumList = Enum.GetValues(typeof(FilterTypes));
            foreach (FilterTypes filter in enumList)
            {
                if (filter == FilterTypes.None)
                    continue;
                
                // A type is kept when all of its bits are set in filtersUsed. For example, passing
                // Sort | Genre yields a filterList of Sort then Genre.
                if (filtersUsed.HasFlag(filter))
                {
                    filterList.Add(filter);
                }
            }

            ISongListColors fontColor = SongListColors.GetInstance();

            WidthMode      = SizeMode.Fix;
            Height         = FILTER_COLLAPSED_SIZE;
            BackgroundColor = fontColor.FilterBoxBackground;
            BorderWidth    = 0;
            
            // Must run after filterList is filled, since it creates one row per listed type.
            AddFilterComponents();
        }

        //------------------------------------------------------------------------------------//
        //                               PUBLIC METHODS
        //------------------------------------------------------------------------------------//
        
        public void UpdateFilterLabel(FilterData filterToApply)
        {
            // TryGetValue succeeds for any of the four types, even one that was not used; such a
            // type holds null and is skipped.
            if (filterDictionary.TryGetValue(filterToApply.FilterType, out FilterBoxData filterToUpdate) && filterToUpdate != null)
            {
                // Replaces only the value line of the row; the row's title line stays the same.
                filterToUpdate.CurrentFilter.Text = filterToApply.Name;
            }

            // Runs even when no row matched, so the summary is rebuilt from whatever the rows
            // currently show.
            UpdateFilterSummary();
        }

        //------------------------------------------------------------------------------------//
        //                               PROTECTED METHODS
        //------------------------------------------------------------------------------------//
        
        protected void AddFilterComponents()
        {
            bool    isKaraoke = AppType.Brand == AppBrand.SELLEZO;
            ISongListColors fontColor = SongListColors.GetInstance();
            
            // Its height wraps its content, so it grows by 55 for each row added below.
            filterBox = new UIElementStackContainer
            {
                HeightMode = SizeMode.Wrap,
                WidthMode = SizeMode.Fix,
                VerticalLayoutGravity = LayoutGravity.End,
                Orientation = Orientation.Vertical,
                MarginBottom = MarginDimensions.XSMALL_MARGIN,
                MarginLeft = MarginDimensions.LARGE_MARGIN
            };

            AddChild(filterBox);

            // The toggle bar is as tall as the collapsed view, so it fills the whole view until an
            // expansion raises Height.
            filterToggleContainer = new ConstraintContainer
            {
                WidthMode = SizeMode.Fix,
                Height = FILTER_COLLAPSED_SIZE
            };
            AddChild(filterToggleContainer);
            // Every tap on the bar toggles between the expanded and collapsed states.
            filterToggleContainer.SetClickAction(OnExpandClick, true);
            
            filterExpandButton = new ImageElement
            {
                Width = 50,
                Height = 40,
                MarginTop = 10,
                PaddingLeft = 10,
                PaddingRight = 20,
                Image = Image.FromResource(isKaraoke ? Images.ArrowDownSk : Images.ArrowDownSk),
                BorderWidth = 0
            };
            
            
            // Each CreateFilter call also increases filterExpandedSize, so the expanded height is
            // final once this loop ends.
            foreach (FilterTypes filter in filterList)
            {
                filterDictionary[filter] = CreateFilter(filter);
                filterBox.AddChild(filterDictionary[filter].FilterBox);
            }

            filterSummary = new TextElement
            {
                Height = 40,
                MarginLeft = 10,
                MarginTop = 10,
                AdjustFontSizeToWidth = true,
                LineBreak = LineBreak.End,
                TextAlignment = TextAlignment.Left,
                Font = Fonts.LIGHT.WithSize(15),
                TextColor = fontColor.FilterTitle,
                Visibility = Visibility.Visible
            };

            // Builds the first summary from the rows' default texts. It needs both the rows and
            // filterSummary to exist, which is why it comes after they are created.
            UpdateFilterSummary();
            
            filterToggleContainer.AddChild(filterSummary);
            filterToggleContainer.AddChild(filterExpandButton);
            
            // The arrow is pinned to the bar's end. The summary runs from 10 in from the bar's
            // start up to the arrow's start, so long text stops before the arrow.
            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(filterToggleContainer);
            constraintSet.Connect(filterExpandButton, ConstraintSide.End, null, ConstraintSide.End, 0);
            constraintSet.Connect(filterSummary, ConstraintSide.End, filterExpandButton, ConstraintSide.Start, 0);
            constraintSet.Connect(filterSummary, ConstraintSide.Start, null, ConstraintSide.Start, 10);
            constraintSet.ConstrainWidth(filterSummary, -1);
            constraintSet.ApplyTo(filterToggleContainer);
        }
        
        /// <summary>
        /// Builds one row, a title line plus a value line with an arrow at the end, and returns its
        /// parts so later code can update the value text and animate the row. Calling it also
        /// enlarges filterExpandedSize.
        /// </summary>
        protected FilterBoxData CreateFilter(FilterTypes filterType)
        {
            bool    isKaraoke = AppType.Brand == AppBrand.SELLEZO;
            ISongListColors fontColor = SongListColors.GetInstance();
            
            // Opacity starts at 0, so the row stays invisible until OnExpandClick fades it in.
            ConstraintContainer filterContainer = new ConstraintContainer
            {
                Height = 55,
                WidthMode = SizeMode.Fix,
                HorizontalLayoutGravity = LayoutGravity.None,
                Opacity   = 0f,
                Visibility = Visibility.Visible
            };
            // The lambda captures filterType, so each row reports its own type when tapped.
            filterContainer.SetClickAction(() => OnFilterPressed.Invoke(filterType), true);

            ImageElement arrowImage = new ImageElement
            {
                Height = 55,
                Width = 55,
                Padding = 15,
                Image = Image.FromResource(isKaraoke ? Images.ArrowRightSellezo : Images.ArrowRightSk)
            };
            filterContainer.AddChild(arrowImage);
            
            UIElementStackContainer filterTextContainer = new UIElementStackContainer
            {
                HeightMode = SizeMode.Fix,
                WidthMode = SizeMode.Wrap,
                HorizontalLayoutGravity = LayoutGravity.None,
            };
            // Adds this row's height to the target that OnExpandClick animates to.
            filterExpandedSize += 55;
            filterContainer.AddChild(filterTextContainer);

            SCConstraintSet constraintSet = new SCConstraintSet();
            constraintSet.Clone(filterContainer);
            constraintSet.Connect(arrowImage, ConstraintSide.End, null, ConstraintSide.End, 0);
            constraintSet.Connect(filterTextContainer, ConstraintSide.Start, null, ConstraintSide.Start, 0);
            constraintSet.ApplyTo(filterContainer);
            
            TextElement filterName = new TextElement
            {
                Height = 25,
                WidthMode = SizeMode.Wrap,
                HorizontalLayoutGravity = LayoutGravity.None,
                VerticalLayoutGravity = LayoutGravity.None,
                Text  = GetFilterName(filterType),
                TextColor = fontColor.FilterTitle,
                Font = Fonts.LIGHT.WithSize(15),
                Opacity    = 1f,
            };
            filterTextContainer.AddChild(filterName);
            
            // The default value text is FilterMostPopular for Sort and FilterAll for every other
            // type. UpdateFilterSummary leaves out rows that still show FilterAll, so untouched
            // filters do not appear in the summary.
            TextElement filterChoice = new TextElement
            {
                Height = 30,
                WidthMode = SizeMode.Wrap,
                HorizontalLayoutGravity = LayoutGravity.None,
                VerticalLayoutGravity = LayoutGravity.None,
                Text  = filterType != FilterTypes.Sort ? Strings.FilterAll : Strings.FilterMostPopular,
                TextColor = fontColor.FilterTitle,
                Font = Fonts.SEMIBOLD.WithSize(20),
                Opacity    = 1f,
                Padding = 2,
            };
            filterTextContainer.AddChild(filterChoice);
            
            return new FilterBoxData
            {
                FilterBox  = filterContainer,
                CurrentFilter = filterChoice,
                FilterType = filterType
            };
        }
        
        /// <summary>
        /// Returns an unstarted 150 ms fade of the row's Opacity toward toValue after startDelay.
        /// The caller keeps it in FilterBoxAnimation and starts it.
        /// </summary>
        protected static FloatPropertyAnimation CreateFilterAnimation(ConstraintContainer specificFilterBox, AnimationEasing ease, float toValue, int startDelay)
        {
            FloatPropertyAnimation transition = new FloatPropertyAnimation(specificFilterBox)
            {
                PropertyGetter = () => specificFilterBox.Opacity,
                PropertySetter = v => { specificFilterBox.Opacity = v; },
                Duration       = 150,
                Interpolator   = ease,
                ToValue        = toValue,
                StartDelay     = startDelay
            };

            return transition;
        }

        /// <summary>
        /// Releases the height animation and every row's fade animation, skipping the null entries
        /// of unused types, and then clears the dictionary before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            filterContainerExpansion?.Dispose();
            filterContainerExpansion = null;

            foreach (FilterBoxData currentFilter in filterDictionary.Values)
            {
                if (currentFilter != null)
                {
                    currentFilter.FilterBoxAnimation?.Dispose();
                    currentFilter.FilterBoxAnimation = null;
                }
            }
            filterDictionary.Clear();
            
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the title line of a row. Any type without a case, such as None, gets an empty
        /// string.
        /// </summary>
        protected string GetFilterName(FilterTypes filterType)
        {
            switch (filterType)
            {
                case FilterTypes.Sort:
                    return Strings.FilterSortingOrder;
                case FilterTypes.Era:
                    return Strings.FilterEra;
                case FilterTypes.Genre:
                    return Strings.FilterGenre;
                case FilterTypes.Language:
                    return Strings.FilterLanguage;
            }

            return string.Empty;
        }

        /// <summary>
        /// Toggles the panel. It animates Height over 250 ms toward the collapsed or expanded size,
        /// replaces each row's fade with a staggered one, and swaps the arrow image, all decided
        /// from the state before the toggle.
        /// </summary>
        protected void OnExpandClick()
        {
            bool isKaraoke = AppType.Brand == AppBrand.SELLEZO;
            // The previous height animation is cancelled before a new one replaces it. The getter
            // reads the live Height, so a tap during a running animation continues from the
            // current height.
            filterContainerExpansion?.Cancel();
            filterContainerExpansion = new IntPropertyAnimation(this)
            {
                PropertyGetter = () => Height,
                PropertySetter = v => { Height = v; },
                Duration       = 250,
                Interpolator   = AnimationEasing.EaseOut,
                ToValue        = isFilterExpanded ? FILTER_COLLAPSED_SIZE : filterExpandedSize,
                StartDelay     = 0
            };
            filterContainerExpansion.Start();
            
            // Collapsing fades the rows out in list order, with delays of 0, 50, 100 and so on, so
            // the first row starts first.
            if (isFilterExpanded)
            {
                var delay = 0;
                foreach (FilterTypes filter in filterList)
                {
                    FilterBoxData AnimatingFilterData = filterDictionary[filter];
                    
                    AnimatingFilterData.FilterBoxAnimation?.Cancel();
                    AnimatingFilterData.FilterBoxAnimation = CreateFilterAnimation(AnimatingFilterData.FilterBox, AnimationEasing.EaseIn, 0f, delay);
                    delay += 50;
                    AnimatingFilterData.FilterBoxAnimation.Start();
                }
            }
            else
            {
                // Expanding fades the rows in from a delay of 50 × count down in steps of 50. With
                // four rows the delays are 200, 150, 100 and 50, so the last row in the list
                // appears first.
                var delay = (50 * filterList.Count);
                foreach (FilterTypes filter in filterList)
                {
                    FilterBoxData AnimatingFilterData = filterDictionary[filter];
                    
                    AnimatingFilterData.FilterBoxAnimation?.Cancel();
                    AnimatingFilterData.FilterBoxAnimation = CreateFilterAnimation(AnimatingFilterData.FilterBox, AnimationEasing.EaseOut, 1f, delay);
                    delay -= 50;
                    AnimatingFilterData.FilterBoxAnimation.Start();
                }
            }

            // Chosen from the old state: going from expanded to collapsed shows the down arrow,
            // otherwise the up arrow is shown.
            filterExpandButton.Image = isFilterExpanded ? Image.FromResource(isKaraoke ? Images.ArrowDownSk : Images.ArrowDownSk) : Image.FromResource(isKaraoke ? Images.ArrowUpSk : Images.ArrowUpSk);
            isFilterExpanded = !isFilterExpanded;
        }

        //------------------------------------------------------------------------------------//
        //                               PRIVATE METHODS
        //------------------------------------------------------------------------------------//
        
        private void UpdateFilterSummary()
        {
            // Starts from the Sort row's text and appends " - " plus each other row's text unless
            // it still reads FilterAll. For example, Sort "A", Era "B" and Genre at FilterAll give
            // "A - B". This reads the Sort entry directly.
            string filtersSummary = filterDictionary[FilterTypes.Sort].CurrentFilter.Text;
            foreach (FilterTypes filter in filterList)
            {
                if (filter == FilterTypes.Sort)
                    continue;

                string currentFilter = filterDictionary[filter].CurrentFilter.Text;
                if (currentFilter != Strings.FilterAll)
                {
                    filtersSummary += " - " + currentFilter;
                }
            }

            ISongListColors fontColor = SongListColors.GetInstance();
            TextAttributes attribute = new TextAttributes
            {
                Font = Fonts.BOLD.WithSize(15),
                TextColor = fontColor.FilterTitle
            };

            // Holds the Sort text both with its trailing " -" and alone, so one entry matches the
            // start of the summary whether or not other filters follow it.
            string[] toBoldArray = { filterDictionary[FilterTypes.Sort].CurrentFilter.Text + " -" , filterDictionary[FilterTypes.Sort].CurrentFilter.Text };
            
            filterSummary.AttributedText = filterSummary.MakeAttributedText(filtersSummary, toBoldArray, attribute);
        }
        
        //------------------------------------------------------------------------------------//
        //                               INNER CLASSES
        //------------------------------------------------------------------------------------//
        
        protected class FilterBoxData
        {
            /// <summary>
            /// The tappable row container; its Opacity is what the fade animations drive.
            /// </summary>
            public ConstraintContainer  FilterBox   { get; set; }
            
            /// <summary>
            /// The row's value line; its text feeds UpdateFilterSummary and is rewritten by
            /// UpdateFilterLabel.
            /// </summary>
            public TextElement  CurrentFilter          { get; set; }

            public FilterTypes FilterType { get; set; }
            
            /// <summary>
            /// Null until the first toggle. After that it is replaced on each toggle and disposed
            /// with the view.
            /// </summary>
            public FloatPropertyAnimation FilterBoxAnimation { get; set; }
        }
    }
}
