using System;

namespace Communication.Galaxie.Model
{
    /// <summary>
    /// Shared base for song lists shown as list items, such as filtered lists and party mixes.
    /// </summary>
    public abstract class KaraokeBaseSongList : DataModel, ISKListItem
    {
        /// <summary>
        /// Gets or sets the list's gradient.
        /// </summary>
        public Cyrodor.UI.Core.API.Graphic.GradientInfo Gradient
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the header image.
        /// </summary>
        /// <value>The header image.</value>
        public string HeaderImage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the home image.
        /// </summary>
        /// <value>The home image.</value>
        public string HomeImage
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list's id.
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the list's name.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of song in this filtered list.
        /// </summary>
        public int SongCount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the skitem type.
        /// </summary>
        public SKItemType Type
        {
            get;
            set;
        }
    }
}
