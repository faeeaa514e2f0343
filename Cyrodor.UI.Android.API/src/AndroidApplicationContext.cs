using Android.Content.Res;
using Cyrodor.UI.Android.API;
using Android.Content;

namespace Cyrodor.UI.Android.API {
    /// <summary>
    /// Wraps the running application so it can be passed where a Context, Resources or
    /// CyrodorApplication is expected, through the implicit conversions below.
    /// </summary>
    public sealed class AndroidApplicationContext {
        public Resources Resources => Application.Resources;
        public CyrodorApplication Application { get; }

        public AndroidApplicationContext(CyrodorApplication application) {
            Application = application;
        }

        public static implicit operator Context(AndroidApplicationContext applicationContext) =>
            applicationContext.Application;

        public static implicit operator Resources(AndroidApplicationContext applicationContext) =>
            applicationContext.Application.Resources;

        public static implicit operator CyrodorApplication(AndroidApplicationContext applicationContext) =>
            applicationContext.Application;

        /// <summary>
        /// Holds nothing of its own to release.
        /// </summary>
        public void Dispose() {
        }
    }
}
