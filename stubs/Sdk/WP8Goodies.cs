// Stand-in for the WP8Goodies plugin (IAP, MessageBox): no store and no dialog; a purchase request is never paid.
namespace WP8Goodies
{
    public static class IAP
    {
        // Billing stand-in: the request goes nowhere, so no purchase callback ever fires.
        public static void RequestPurchase(string productId) { }
    }

    public static class MessageBox
    {
        // The last message "shown" (there is no screen to show it on).
        public static string lastTitle, lastMessage;

        public static void Show(string title, string message, bool showCancel)
        {
            lastTitle = title;
            lastMessage = message;
        }
    }
}
