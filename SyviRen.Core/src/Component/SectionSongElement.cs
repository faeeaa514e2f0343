/*
 * A song row element whose name, sub-name, images, actions and options-icon flag are all stored by
 * a platform implementor. The constructor obtains that implementor from PropertyImplementorFactory
 * and takes an ISectionSongProperty from it, and every property and StartToastAnimation forward to
 * it. Dispose releases the implementor and nulls both references, so members used afterwards
 * throw.
 */
using System;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.Structure;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component {

    public class SectionSongElement : UIElement, ISectionSongElement, ISectionSongProperty, ISectionImageProperty, ISectionImageElement {

        protected ISectionSongPropertyImp ItemImp;
        private ISectionSongProperty item;

        /// <summary>
        /// Read-only: the rectangle is supplied by the native side and cannot be set from here.
        /// </summary>
        public Rectangle AnchorSubset => item.AnchorSubset;
        public Action ImageAction { get => item.ImageAction; set => item.ImageAction = value; }
        public string ImageResource { get => item.ImageResource; set => item.ImageResource = value; }
        public string ImageUrl { get => item.ImageUrl; set => item.ImageUrl = value; }
        public string Name { get => item.Name; set => item.Name = value; }
        public Action NameAction { get => item.NameAction; set => item.NameAction = value; }
        public bool OptionsImageIsVisible { get => item.OptionsImageIsVisible; set => item.OptionsImageIsVisible = value; }
        public string SongTypeImage { get => item.SongTypeImage; set => item.SongTypeImage = value; }
        public string SubName { get => item.SubName; set => item.SubName = value; }

        public SectionSongElement() {
            ItemImp = PropertyImplementorFactory.Instance.MakeProperty<ISectionSongPropertyImp>(this);
            item = ItemImp.GetNativeInterface<ISectionSongProperty>();
        }

        /// <summary>
        /// The feedback text is passed unchanged to the native implementation, which runs the toast
        /// animation.
        /// </summary>
        public void StartToastAnimation(string songQueuedFeedback)
            => item.StartToastAnimation(songQueuedFeedback);

        /// <summary>
        /// Only a disposing call releases the implementor; finalizer-path calls go straight to the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                ItemImp?.Dispose();
                ItemImp = null;
                item = null;
            }

            base.Dispose(disposing);
        }
    }
}
