/*
 * Static helpers that turn a DialogIconType into dialog artwork, either a bitmap image loaded from
 * resources or a Lottie animation element. It also adds an extension on StyledDialogBuilder that
 * returns the builder it was given, so calls can be chained.
 */
using System.ComponentModel;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.UIElement;
using Cyrodor.UI.Core.API.Component;
using SyviRen.Core.Constants;

namespace SyviRen.Core.Component
{
    public static class DialogIconHelper
    {

        private const int DIALOG_ANIM_ICON_SIZE = 180;
        private const string JSON_SUFFIX = ".json";

        /// <summary>
        /// Can only be set from outside. When true, GetDialogLottieElement skips creating any
        /// animation element.
        /// </summary>
        public static bool IsTesting { private get; set; }
        
        public static StyledDialogBuilder AddDialogIcon(this StyledDialogBuilder builder, DialogIconType dialogIcon)
        {
            switch (dialogIcon)
            {
                case DialogIconType.Upgrade:
                case DialogIconType.Error:
                default:
                    break;
            }

            return builder;
        }

        private static Image GetDialogImage(DialogIconType dialogIconType)
        {
            switch (dialogIconType)
            {
                case DialogIconType.Upgrade:
                    // Only the Upgrade type maps to a static image; any other type yields null.
                    return Image.FromResource(Images.Upgrade);
                default:
                    return null;
            }
        }

        private static string GetDialogLottieAnimName(DialogIconType dialogIconType)
        {
            switch (dialogIconType)
            {
                case DialogIconType.Error:
                default:
                    return null;
            }
        }

        private static LottieAnimationElement GetDialogLottieElement(DialogIconType dialogIcon)
        {
            string animName = GetDialogLottieAnimName(dialogIcon);

            // Returns null when the type has no animation name or IsTesting is set, so callers
            // must handle a missing element.
            if (animName != null && !IsTesting)
            {
                // Height is fixed at DIALOG_ANIM_ICON_SIZE (180), while the width wraps the
                // animation content.
                LottieAnimationElement lottieElement = new LottieAnimationElement
                {
                    WidthMode = Cyrodor.UI.Core.API.Property.Interface.SizeMode.Wrap,
                    Height = DIALOG_ANIM_ICON_SIZE
                };
                lottieElement.LoadAnimation(animName);
                lottieElement.StartAnimation(true);
                return lottieElement;
            }

            return null;
        }
    }
}
