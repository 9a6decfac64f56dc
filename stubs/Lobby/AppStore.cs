// Stand-in for the app store's rating prompt: it only counts the times the game asked.
namespace Server
{
    public static class AppStore
    {
        public static int ReviewRequests;

        public static void RequestReview()
        {
            ReviewRequests++;
        }
    }
}
