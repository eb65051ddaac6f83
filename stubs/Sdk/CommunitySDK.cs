// Stand-in for the community SDK's entry point: remembers that it was initialised, connects to nothing.
public static class CommunitySDK
{
    public static bool initialized;

    public static void init() { initialized = true; }
}
