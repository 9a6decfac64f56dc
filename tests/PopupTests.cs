/*
 * Checks the lobby's profile popup, the mystic orb info popup, the player badge and a progress
 * bar, starting from a lobby where the tutorial is finished. xUnit creates a new instance per
 * test, so the constructor resets objects and PlayerPrefs before every test. It also seeds step 7
 * with version 1, so no tutorial interferes. Profile and Orb look up the open popup each time they
 * are read and return null once it closes, which is how closing is checked. On-screen text is read
 * through Editor.Screen and matched as "Label: value" fragments.
 */
using System.Collections.Generic;
using System.Globalization;
using DynamicInfo;
using Events;
using Example;
using Net.WWW.Model;
using UI2.Common;
using UI2.Common.MysticOrbInfoPopup;
using UI2.Lobby;
using UnityEngine;
using UnityEngine.UI;
using Utility;
using Xunit;

namespace Tests
{
    public class PopupTests
    {
        private static ProfilePopup Profile
        {
            get { return Object.FindObjectOfType<ProfilePopup>(); }
        }

        private static MysticOrbInfoPopup Orb
        {
            get { return Object.FindObjectOfType<MysticOrbInfoPopup>(); }
        }

        /// <summary>
        /// A player who has finished the tutorial, in the lobby.
        /// </summary>
        public PopupTests()
        {
            EngineLoop.DestroyAll();
            PlayerPrefs.DeleteAll();
            // Both keys are written to mark the tutorial done. Without the version key, saved
            // progress is treated as lost, as LobbyTutorialTests shows.
            PlayerPrefs.SetInt("LobbyTutorial", 7);
            PlayerPrefs.SetInt("LobbyTutorialVersion", 1);
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Program.Start();
        }

        private static void TapSlot(int slot)
        {
            // Invokes the slot button's click event directly rather than tapping it through the
            // editor.
            Profile.transform.Find("DeckRow/Slot" + slot).GetComponent<ButtonController>().OnButtonClick.Invoke();
        }

        [Fact]
        public void TheBadgeOpensTheProfileThatCopiesItsDeckAndCloses()
        {
            // A handler on the event system records each OnChangeDeckOk so the copy can be
            // counted. It is unregistered right after, so it does not outlive the test.
            var copied = new List<EventAttributeType>();
            var handler = new Events.EventHandler();
            handler.AddHandler(this, EventAttributeType.OnChangeDeckOk, param => copied.Add(EventAttributeType.OnChangeDeckOk));
            EventSystem.Instance.Register(handler);

            Assert.True(Editor.Tap(LobbyScene.Badge.GetComponent<Button>()));
            EngineLoop.Advance(0.2f);
            var screen = Editor.Screen();
            Assert.Contains("NickName: Guest", screen);
            Assert.Contains("Oid: " + NumberObfuscator.Obfuscate((ulong)MyInfo.Instance.Pid), screen);
            Assert.Contains("OrbLevel: 1", screen);
            Assert.Contains("HpValue: 1000", screen);
            Assert.Contains("AttackValue: 50", screen);
            Assert.Equal(CanvasScaler.ScreenMatchMode.Expand, Profile.GetComponent<CanvasScaler>().screenMatchMode);
            // For this guest profile the best rating row stays hidden.
            Assert.False(Profile.transform.Find("BestEloRow").gameObject.activeSelf);

            // Slot 6 opens its skill details. Copying the deck into Deck 2 must then post exactly
            // one OnChangeDeckOk.
            TapSlot(6);
            Assert.Contains("SkillKind: ChainFireBall", Editor.Screen());
            Editor.Tap("Copy deck");
            Editor.Tap("Deck 2");
            EngineLoop.Advance(0.2f);
            Assert.Equal(new[] { EventAttributeType.OnChangeDeckOk }, copied);
            EventSystem.Instance.Unregister(handler);

            // Three ways to close are checked in turn: the X button, the blank backdrop and the
            // back button controller.
            Editor.Tap("X");
            Assert.Null(Profile);
            ProfilePopup.Instance.OnShow(MyInfo.Instance.Pid.ToString());
            Editor.Tap(Profile.transform.Find("Blank").GetComponent<Button>());
            Assert.Null(Profile);
            ProfilePopup.Instance.OnShow(MyInfo.Instance.Pid.ToString());
            GameManager.Instance.BackButtonController.OnBack();
            Assert.Null(Profile);
        }

        [Fact]
        public void TheProfileShowsLeaguesTheSummonerSkillLevelAndClosesOnAnError()
        {
            // The popup opens for another player's id and is filled from the posted model. Arena
            // point 3900 gives a gold mark and best rating 4300 a platinum one, in line with
            // GetTierLeagueGrade(3900) in RatingRuleTests.
            ProfilePopup.Instance.OnShow("424242");
            // Slot 1 holds id 1, yet its label reads Lv.3 and its skill level shows 3, the value
            // stored under 1001 rather than the 9 stored under 1.
            var deck = new ProfileDeckInfo { SlotData = { { 1, 1 }, { 2, 101 } }, LevelData = { { 1, 9 }, { 1001, 3 }, { 101, 5 } } };
            EventSystem.Instance.Post(EventAttributeType.OnPlayerProfile, new OnPlayerProfileParam
            {
                ProfileModel = new ProfileModel { Nickname = "Rival", ArenaPoint = 3900, BestElo = 4300, AccountLevel = 2, CurrentDeck = deck }
            });
            Assert.Equal("League_GOLD(Clone)", Profile.transform.Find("InfoRow/LeagueMark").GetChild(0).name);
            Assert.Equal("League_PLATINUM(Clone)", Profile.transform.Find("BestEloRow/SeasonLeagueMark").GetChild(0).name);
            Assert.Contains("BestRating: 4300", Editor.Screen());
            Assert.Contains("HpValue: 1100", Editor.Screen());
            Assert.Equal("Lv.3", Profile.transform.Find("DeckRow/Slot1/SlotLevel").GetComponent<Text>().text);
            Assert.Equal("Summoner_1", Profile.transform.Find("DeckRow/Summoner").GetComponent<RawImage>().texture.name);
            TapSlot(1);
            Assert.Contains("SkillLevel: 3", Editor.Screen());

            // With no further reply, the popup closes by itself within 0.2 s of engine time.
            EngineLoop.Advance(0.2f);
            Assert.Null(Profile);
        }

        [Fact]
        public void TheOrbPopupListsRowsScrollsToThePlayerAndAsksForARatingOnce()
        {
            // At 3900 points the 13 rows start at y = 0 and, after one second, scroll to y = 200,
            // where the player's orb level 10 shows.
            LobbyModel.Instance.PlayerInfo.ArenaPoint = 3900;
            MysticOrbInfoPopup.Instance.OnShow(true, true);
            var rows = Orb.transform.Find("Content");
            Assert.Equal(13, rows.childCount);
            Assert.Equal("Diamond League", rows.GetChild(0).Find("RowName").GetComponent<Text>().text);
            Assert.Equal("Orb level 2", rows.GetChild(12).Find("RowName").GetComponent<Text>().text);
            Assert.Equal(0f, rows.localPosition.y);
            EngineLoop.Advance(1f);
            Assert.Equal(200f, rows.localPosition.y);
            Assert.Contains("OrbLevel: 10", Editor.Screen());

            // The cube in row 4 opens a cube info panel titled for orb level 10.
            Editor.Tap(rows.GetChild(4).Find("Cube").GetComponent<Button>());
            Assert.Contains("CubeInfoTitle: Orb level 10", Editor.Screen());
            Editor.Tap("Close cube info");

            // Review requests are counted before and after, so exactly one new request must come
            // from the Rate prompt. A second open at 4300 must show no prompt.
            var requests = Server.AppStore.ReviewRequests;
            Editor.Tap("Close orb info");
            EngineLoop.Advance(0.2f);
            Assert.Null(Orb);
            Editor.Tap("Rate");
            Assert.Equal(requests + 1, Server.AppStore.ReviewRequests);

            LobbyModel.Instance.PlayerInfo.ArenaPoint = 4300;
            MysticOrbInfoPopup.Instance.OnShow(true, true);
            Editor.Tap("Close orb info");
            EngineLoop.Advance(0.2f);
            Assert.DoesNotContain("[Rate]", Editor.Screen());
        }

        [Fact]
        public void RowsAreFoundByRatingAndTheLeagueTimeoutClosesOnlyInALeague()
        {
            // Each rating maps to a scroll offset: 500 gives 1100, 5000 gives 0 and 3400 gives
            // 300. Together with 3900 giving 200, higher ratings sit nearer the top.
            foreach (var (point, y) in new[] { (500, 1100f), (5000, 0f), (3400, 300f) })
            {
                LobbyModel.Instance.PlayerInfo.ArenaPoint = point;
                MysticOrbInfoPopup.Instance.OnShow();
                EngineLoop.Advance(1f);
                Assert.Equal(y, Orb.transform.Find("Content").localPosition.y);
                Orb.Close();
            }

            LobbyModel.Instance.PlayerInfo.ArenaPoint = 500;
            MysticOrbInfoPopup.Instance.OnShow();
            Assert.Contains("OrbTitle: Mystic Orb", Editor.Screen());
            // At 500 points the league notice stays hidden.
            Assert.False(Orb.transform.Find("LeagueNotice").gameObject.activeSelf);
            Orb.Close();

            // The league ends two seconds later. If the rating has dropped to 3000 by then, the
            // popup stays open; if it is still 3900, it closes. After it closes, the end time lies
            // more than 1000 seconds ahead.
            LobbyModel.Instance.TierLeagueEndTime = Time.time + 2;
            LobbyModel.Instance.PlayerInfo.ArenaPoint = 3900;
            MysticOrbInfoPopup.Instance.OnShow();
            LobbyModel.Instance.PlayerInfo.ArenaPoint = 3000;
            EngineLoop.Advance(3f);
            Assert.NotNull(Orb);
            Orb.Close();

            LobbyModel.Instance.TierLeagueEndTime = Time.time + 2;
            LobbyModel.Instance.PlayerInfo.ArenaPoint = 3900;
            MysticOrbInfoPopup.Instance.OnShow();
            EngineLoop.Advance(3f);
            Assert.Null(Orb);
            Assert.True(LobbyModel.Instance.TierLeagueEndTime > Time.time + 1000);
        }

        [Fact]
        public void BadgesAndProgressBarsShowTheirValues()
        {
            // OnOtherInfo fills the badge with another player's name, flag sprite and arena point.
            LobbyScene.Badge.OnOtherInfo("Rival", "US", 3900);
            Assert.Contains("Nickname: Rival", Editor.Screen());
            Assert.Contains("ArenaPoint: 3900", Editor.Screen());
            Assert.Equal("FlagAtlas_US", LobbyScene.Badge.transform.Find("Flag").GetComponent<Image>().sprite.name);

            // Editor.Make builds a bar whose _progressBar field holds the fill image. 30 of 120
            // gives 0.25, and after SetMax(60), 90 gives 1.5, so the amount is not clamped. Once
            // the image is not Filled, a new value leaves the fill amount unchanged.
            var fill = Editor.Make<Image>("Fill", null);
            fill.type = Image.Type.Filled;
            var bar = Editor.Make<ProgressBar>("Bar", null, "_progressBar", fill);
            bar.OnChangeValue(30, 120);
            Assert.Equal(0.25f, fill.fillAmount);
            bar.SetMax(60);
            bar.OnChangeValue(90);
            Assert.Equal(1.5f, fill.fillAmount);
            fill.type = Image.Type.Simple;
            bar.OnChangeValue(10);
            Assert.Equal(1.5f, fill.fillAmount);
        }
    }
}
