// Stand-in for the platform's social-link (sign-in) popup: the host opens or cancels it, and the
// game hears of it through Opened and Canceled.
using System;

namespace Server
{
    public class SocialLinkPopup
    {
        public static readonly SocialLinkPopup Instance = new SocialLinkPopup();

        public event Action Opened;
        public event Action Canceled;

        public void Open()
        {
            Opened?.Invoke();
        }

        public void Cancel()
        {
            Canceled?.Invoke();
        }
    }
}
