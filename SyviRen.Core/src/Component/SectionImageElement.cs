/*
 * A UI element that holds no image state of its own. The constructor gets a platform implementor
 * from PropertyImplementorFactory and takes an ISectionImageProperty from it, and ImageUrl,
 * ImageResource and ImageAction simply read and write through that object. Dispose releases the
 * implementor and clears both references, so these properties throw a NullReferenceException if
 * used after disposal.
 */
using System;
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component {
    public class SectionImageElement : UIElement, ISectionImageElement, ISectionImageProperty {

        protected ISectionImagePropertyImp ItemImp;
        private ISectionImageProperty item;

        public Action ImageAction { get => item.ImageAction; set => item.ImageAction = value; }
        public string ImageUrl { get => item.ImageUrl; set => item.ImageUrl = value; }
        public string ImageResource { get => item.ImageResource; set => item.ImageResource = value; }

        public SectionImageElement() {
            ItemImp = PropertyImplementorFactory.Instance.MakeProperty<ISectionImagePropertyImp>(this);
            item = ItemImp.GetNativeInterface<ISectionImageProperty>();
        }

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
