/*
 * A section header element with a title, a "view more" label and a flag to show that label. The
 * constructor asks PropertyImplementorFactory for an ISectionSongPropertyImp and takes the
 * ISectionTitleProperty from it with GetNativeInterface; all three properties are forwarded to
 * that object. Dispose releases it and clears both references.
 */
using Cyrodor.UI.Core.API.Factory;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Component {
    public class SectionTitleElement : UIElement, ISectionTitleElement, ISectionTitleProperty {

        protected ISectionSongPropertyImp Imp;
        private ISectionTitleProperty item;

        public SectionTitleElement() {
            Imp = PropertyImplementorFactory.Instance.MakeProperty<ISectionSongPropertyImp>(this);
            item = Imp.GetNativeInterface<ISectionTitleProperty>();
        }

        public bool ShowViewMore { get => item.ShowViewMore; set => item.ShowViewMore = value; }
        public string Title { get => item.Title; set => item.Title = value; }
        public string ViewMore { get => item.ViewMore; set => item.ViewMore = value; }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                Imp?.Dispose();
                Imp = null;
                item = null;
            }

            base.Dispose(disposing);
        }
    }
}
