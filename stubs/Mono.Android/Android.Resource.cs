// Stand-in for the Android platform (Android.Resource ids): there is no Android SDK here.
namespace Android
{
    public static class Resource
    {
        public static class Attribute
        {
            public const int StateEnabled = 16842910;
            public const int StateFocused = 16842908;
            public const int StatePressed = 16842919;
            public const int StateSelected = 16842913;
            public const int StateChecked = 16842912;
            public const int StateActivated = 16843518;
            public const int SelectableItemBackground = 16843534;
        }

        public static class Id
        {
            public const int Content = 16908290;
        }

        public static class Style
        {
            public const int ThemeMaterialLightDialog = 16974393;
        }
    }
}
