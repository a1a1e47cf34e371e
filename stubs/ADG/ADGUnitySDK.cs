/*
 * Stand-in for the ADG (AdGeneration) Unity SDK: the banner's settings are kept as they are
 * assigned, and initADG/showADG/hideADG/finishADG each print one line with them. Nothing is shown
 * and no ad service is reached.
 */
namespace ADG
{
    public static class ADGUnitySDK
    {
        public static string AndroidLocationID;
        public static string AdType;
        public static int X;
        public static int Y;
        public static bool IsIOSEasyPosition;
        public static string Horizontal;
        public static string Vertical;
        public static string MessageObjName;
        public static bool IsEnableTest;

        public static void initADG()
        {
            Log("initADG");
        }

        public static void showADG()
        {
            Log("showADG");
        }

        public static void hideADG()
        {
            Log("hideADG");
        }

        public static void finishADG()
        {
            Log("finishADG");
        }

        private static void Log(string call)
        {
            UnityEngine.Debug.Log("[ADG stand-in] " + call
                + " AndroidLocationID=" + AndroidLocationID
                + " AdType=" + AdType
                + " X=" + X
                + " Y=" + Y
                + " IsIOSEasyPosition=" + IsIOSEasyPosition
                + " Horizontal=" + Horizontal
                + " Vertical=" + Vertical
                + " MessageObjName=" + MessageObjName
                + " IsEnableTest=" + IsEnableTest);
        }
    }
}
