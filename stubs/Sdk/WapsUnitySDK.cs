// Stand-in for the Waps SDK's clipboard helper: "copies" text by keeping it in a static field.
public static class WapsUnitySDK
{
    // The text most recently copied (null until something is copied).
    public static string copiedText;

    public static void copyInfo(string text) { copiedText = text; }
}
