/*
 * Drives the lobby tutorial through the engine loop and checks what it leaves behind: its saved
 * step, the popups it opens, and the nickname and arena state. Start is a full reset. It destroys
 * all objects, deletes PlayerPrefs, clears the quit flag, sets the culture and starts the program.
 * Restart only rebuilds the lobby scene, so saved preferences survive and the tutorial resumes
 * from its stored step. Step reads the saved "LobbyTutorial" integer, giving -1 when it is absent.
 * The culture passed to Start decides whether a terms box is shown before the tutorial.
 */
using System.Globalization;
using DynamicInfo;
using Example;
using Server;
using UI2.Common;
using UnityEngine;
using UnityEngine.UI;
using Utility;
using Xunit;

namespace Tests
{
    public class LobbyTutorialTests
    {
        private static void Start(string culture)
        {
            // Scene objects go before preferences are deleted and the program restarts, so each
            // call begins as a fresh install.
            EngineLoop.DestroyAll();
            PlayerPrefs.DeleteAll();
            Application.HasQuit = false;
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            Program.Start();
        }

        private static void Restart()
        {
            EngineLoop.DestroyAll();
            LobbyScene.BuildFirst();
            // The short advance lets the rebuilt scene run its first frames, so the stored step
            // has been read and any popup opened before the assertions.
            EngineLoop.Advance(0.2f);
        }

        private static int Step
        {
            get { return PlayerPrefsManager.Instance.Get<int>("LobbyTutorial", -1); }
        }

        private static T Find<T>() where T : Object
        {
            return Object.FindObjectOfType<T>();
        }

        private static void Rename(string nickname)
        {
            // Sends the server's "nickname" request for the current Pid, with the JSON body built
            // by string concatenation.
            LobbyServer.Instance.Request("nickname", "{\"Pid\": " + MyInfo.Instance.Pid + ", \"Nickname\": \"" + nickname + "\"}");
        }

        [Fact]
        public void ANewPlayerWalksTheWholeLobbyTutorial()
        {
            Start("ko-KR");
            Assert.Contains("Nickname: Guest", Editor.Screen());
            Program.PlayLobbyTutorial();

            // Step 7 is the finished state. No tutorial message remains, the nickname chosen
            // during play is stored, arena 3 counts as cleared and the battle start button is
            // enabled.
            Assert.Equal(7, Step);
            Assert.Null(Find<LobbyTutorialMessage>());
            Assert.Equal("Hero1", MyInfo.Instance.Playerinfo.Nickname);
            Assert.Contains("Nickname: Hero1", Editor.Screen());
            Assert.Equal(3, MyInfo.Instance.LastClearedTutorialArena);
            Assert.True(Find<UI2.Lobby.Battle.BattleView>().transform.Find("Start").GetComponent<Button>().enabled);
            Assert.Equal(0, PlayerPrefsManager.Instance.Get<int>("StageMode", -1));

            // Rebuilding the scene proves the finished state is persisted, because the message
            // must not come back.
            Restart();
            Assert.Null(Find<LobbyTutorialMessage>());
        }

        [Fact]
        public void OnlyTermsCountriesAreAskedAndOthersWaitForTheSocialPopup()
        {
            Start("en-US");
            // en-US gets no terms box. The tutorial waits at step 1, and its message appears only
            // after the social link popup has been open for a few seconds.
            Assert.Null(Find<AgreeMessageBox>());
            Assert.Equal(1, Step);
            SocialLinkPopup.Instance.Open();
            EngineLoop.Advance(4f);
            Assert.NotNull(Find<LobbyTutorialMessage>());

            SocialLinkPopup.Instance.Cancel();
            Assert.Null(Find<LobbyTutorialMessage>());
            Assert.Equal(1, MyInfo.Instance.SelectedMissionId);

            // A neutral culture leaves the country null, yet after a timed wait mission 1 is still
            // selected.
            Start("en");
            Assert.Null(MyInfo.Instance.Playerinfo.Country);
            EngineLoop.Advance(3.5f);
            Assert.Equal(1, MyInfo.Instance.SelectedMissionId);

            Start("fr-FR");
            Assert.NotNull(Find<AgreeMessageBox>());
            Restart();
            // A terms country that restarts before agreeing is held at step 0 and sees the box
            // again.
            Assert.Equal(0, Step);
            Assert.NotNull(Find<AgreeMessageBox>());
        }

        [Fact]
        public void ClearedArenasTwoAndThreeSkipTheirSteps()
        {
            Start("en-US");
            // Clearing mission 2 and restarting moves the saved step to 2, with the cube message.
            // Later, from step 4, clearing mission 3 jumps to step 5, the nickname prompt.
            Find<LobbyHandler>().CompleteMission(2);
            EngineLoop.Advance(0.2f);
            Restart();
            Assert.Equal(2, Step);
            Assert.Contains("MessageHandText: Make your first cube!", Editor.Screen());

            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", 4);
            Find<LobbyHandler>().CompleteMission(3);
            EngineLoop.Advance(0.2f);
            Restart();
            Assert.Equal(5, Step);
            Assert.Contains("InputTitle: Choose your nickname", Editor.Screen());
        }

        [Fact]
        public void ProgressWithoutTheVersionKeyEndsOrQuits()
        {
            Start("en-US");
            // Deleting all prefs drops the version key, while a device id and step 2 are written
            // back. The lobby answers with a lost-progress message and quits on OK.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("DeviceId", "old-device");
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", 2);
            Restart();
            Assert.Contains("Message: Your tutorial progress was lost. Please reinstall the game.", Editor.Screen());
            Editor.Tap("OK");
            Assert.True(Application.HasQuit);

            // After a rename, the same state without the version key ends the tutorial at step 7
            // instead.
            Rename("Veteran");
            Restart();
            Assert.Equal(7, Step);
            Assert.Null(Find<LobbyTutorialMessage>());
        }

        [Fact]
        public void OnlyThePlaceholderNicknameIsAskedAndARefusalKeepsTheBoxOpen()
        {
            Start("en-US");
            Rename("Named");
            // Step 5 is the nickname prompt. An account that already has a nickname skips it and
            // ends at step 7.
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", 5);
            Restart();
            Assert.Equal(7, Step);
            Assert.Null(Find<InputMessageBox>());

            Start("en-US");
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", 5);
            Restart();
            // When the server refuses the typed name, an error shows, the input box stays open and
            // the step stays at 5.
            Find<InputField>().text = "Named";
            Editor.Tap("OK");
            EngineLoop.Advance(0.2f);
            Assert.Contains("Message: That nickname can't be used.", Editor.Screen());
            Assert.NotNull(Find<InputMessageBox>());
            Assert.Equal(5, Step);
        }
    }
}
