/*
 * Describes one section of a page: its visibility and scroll flags, labels, link, position, type
 * and items, plus a reload hook. A caller installs ReloadAction, and Reload then passes this
 * section to it, so code holding only the Section can ask for a refresh without knowing what
 * performs it.
 */
using System;
using System.Collections.Generic;


namespace Communication.Galaxie.Model
{
    public class Section : DataModel
    {
        public Section()
        {
            SectionItems = new List<SectionItem>();
        }

        public bool IsForceAlwaysInvisible
        {
            get;
            set;
        }

        public bool IsForceAlwaysVisible
        {
            get;
            set;
        }

        public bool IsRefreshable
        {
            get;
            set;
        }

        public bool IsScrollable
        {
            get;
            set;
        }

        public string ItemType
        {
            get;
            set;
        }

        public string Label
        {
            get;
            set;
        }

        public string LinkLabel
        {
            get;
            set;
        }

        public string SectionID
        {
            get;
            set;
        }

        public IList<SectionItem> SectionItems
        {
            get;
            set;
        }

        public SectionType SectionType
        {
            get;
            set;
        }

        public bool ItemsTruncated
        {
            get;
            set;
        }

        public string UrlLink
        {
            get;
            set;
        }

        public int Position
        {
            get;
            set;
        }

        /// <summary>
        /// Settable from outside but readable only inside this class, because of the private
        /// getter, so Reload is the sole way to run it.
        /// </summary>
        public Action<Section> ReloadAction
        {
            private get;
            set;
        }

        /// <summary>
        /// Does nothing while no action is set, because of the null-conditional call.
        /// </summary>
        public void Reload()
        {
            ReloadAction?.Invoke(this);
        }
    }
}
