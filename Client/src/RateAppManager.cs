/*
 * Decides when to ask for an app rating. A new best orb level above the stored record sets
 * NeedShowPopup unless the asked marker exists. ShowPopup clears the flag, stores the marker and
 * opens a two-button message box a frame later.
 */
using System.Collections;
using Server;
using UI2.Common;
using Utility;

/// <summary>
/// Asks once to rate the app, when the player's best orb level rises.
/// </summary>
public static class RateAppManager
{
    private const string BestLevelKey = "RateApp.BestMysticOrbLevel";
    private const string AskedKey = "RateApp.Asked";

    public static bool NeedShowPopup
    {
        get;
        private set;
    }

    public static void OnBestMysticOrbLevelUp(int mysticOrbLevel)
    {
        // With a stored best of 4, level 4 changes nothing and level 5 stores 5.
        if (mysticOrbLevel <= PlayerPrefsManager.Instance.Get<int>(BestLevelKey, 0))
            return;

        PlayerPrefsManager.Instance.Set<int>(BestLevelKey, mysticOrbLevel);
        NeedShowPopup = !PlayerPrefsManager.Instance.Contains(AskedKey);
    }

    public static IEnumerator ShowPopup()
    {
        NeedShowPopup = false;
        PlayerPrefsManager.Instance.Set<int>(AskedKey, 1);
        yield return null;

        var messageBox = MessageBox.Instance;
        messageBox.AddButton(Localizing.Instance.GetValue("UI.RateApp.Rate"), AppStore.RequestReview, UIButton.ColorType.Blue);
        messageBox.AddButton(Localizing.Instance.GetValue("UI.RateApp.Later"), null, UIButton.ColorType.Gray);
        messageBox.Open(string.Empty, Localizing.Instance.GetValue("UI.RateApp.Message"));
    }
}
