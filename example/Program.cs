/*
 * Runs the client on one thread with the Korean culture. Start registers the scene builders and
 * the prefabs and builds the lobby; then the tutorial, profile and mystic-orb walkthroughs run in
 * that order on the same lobby and player. Input comes from tapping buttons by label or invoking
 * ButtonController events directly. Time passes only through EngineLoop.Advance, and Show prints
 * what the screen shows after each step.
 */
using System;
using System.Globalization;
using Common.Types;
using DynamicInfo;
using Events;
using Mission;
using UI2.Common;
using UI2.Common.MysticOrbInfoPopup;
using UI2.Lobby;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Does Unity's part for the client: builds the first scene, runs the frames and plays a new
    /// player from a country that needs the terms through the whole lobby tutorial, printing
    /// what the screens show.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Number and date text formatted by the current culture follows Korean rules, whatever
            // the machine's settings are.
            CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
            Start();
            PlayLobbyTutorial();
            ShowProfile();
            ShowMysticOrb();
        }

        public static void ShowProfile()
        {
            Editor.Tap(LobbyScene.Badge.GetComponent<Button>());
            // This runs 0.2 s of frames so that whatever the tap started has run before the screen
            // is printed.
            EngineLoop.Advance(0.2f);
            Show("The player's badge tapped: profile");
            Console.WriteLine("  flag: " + LobbyScene.Badge.transform.Find("Flag").GetComponent<Image>().sprite.name +
                              ", league marks: " + UnityEngine.Object.FindObjectOfType<ProfilePopup>().transform.Find("InfoRow/LeagueMark").childCount);
            // The deck slot is clicked through its ButtonController event rather than through a
            // tap.
            UnityEngine.Object.FindObjectOfType<ProfilePopup>().transform.Find("DeckRow/Slot2").GetComponent<ButtonController>().OnButtonClick.Invoke();
            Show("A monster of the deck tapped");
            Editor.Tap("Close tooltip");
            Editor.Tap("Copy deck");
            Editor.Tap("Deck 2");
            EngineLoop.Advance(0.2f);
            // The back key is pressed through GameManager's BackButtonController, not by tapping
            // X.
            GameManager.Instance.BackButtonController.OnBack();
            Show("Deck copied; the back key closed the profile");

            LobbyScene.Badge.OnOtherInfo("Rival", "US", 3900);
            Show("Another player's badge");
        }

        public static void ShowMysticOrb()
        {
            // The rating is set before OnShow so that the popup opens at 3900. The popup is
            // reached through its static Instance rather than a tap.
            LobbyModel.Instance.PlayerInfo.ArenaPoint = 3900;
            MysticOrbInfoPopup.Instance.OnShow(true, true);
            EngineLoop.Advance(1f);
            Show("Mystic-orb popup at rating 3900, scrolled to y " + UnityEngine.Object.FindObjectOfType<MysticOrbInfoPopup>().transform.Find("Content").localPosition.y);
            Editor.Tap("Close orb info");
            EngineLoop.Advance(0.2f);
            Show("Closed after a new league: the rating prompt");
            Editor.Tap("Rate");
            // Server.AppStore here only counts the requests it receives.
            Console.WriteLine("  app store review requests: " + Server.AppStore.ReviewRequests);
        }

        public static void Start()
        {
            // The scene builders and the prefabs are all registered before BuildFirst, so the
            // lobby and the arena can be built when they are loaded.
            SceneManager.Add("Lobby", LobbyScene.Build);
            SceneManager.Add("Arena_1", ArenaScene.Build);
            Prefabs.Add();
            LobbyScene.BuildFirst();
            EngineLoop.Advance(0.2f);
        }

        public static void PlayLobbyTutorial()
        {
            Show("Start: a new player, country " + MyInfo.Instance.Playerinfo.Country);
            Editor.Tap("Agree");
            Show("Agreed to the terms: tutorial arena 1");
            PlayArena();
            Show("Back in the lobby: tutorial arena 2");
            PlayArena();
            Show("Back in the lobby after arena 2");

            Editor.Tap("Craft");
            Show("Craft tab");
            Editor.Tap(UnityEngine.Object.FindObjectOfType<UI2.Lobby.Common.CraftButton>().GetComponent<Button>());
            EngineLoop.Advance(2f);
            Show("Cube crafted");
            Editor.Tap("Close");
            EngineLoop.Advance(0.2f);

            Editor.Tap("Deck");
            Show("Deck tab");
            UnityEngine.Object.FindObjectOfType<ButtonController>().OnButtonClick.Invoke();
            Editor.Tap("Upgrade");
            Show("Monster tooltip");
            Editor.Tap("Level up");
            EngineLoop.Advance(0.2f);
            Show("Monster levelled up");
            Editor.Tap("Close tooltip");
            Editor.Tap("Close select");

            Editor.Tap("Battle");
            Show("Battle tab");
            Editor.Tap("Start");
            PlayArena();
            Show("Back in the lobby after arena 3: choose a nickname");

            // LobbyServer refuses a name containing anything other than letters and digits, so
            // "bad name!" fails. The next OK dismisses the refusal message before the valid name
            // is typed.
            UnityEngine.Object.FindObjectOfType<InputField>().text = "bad name!";
            Editor.Tap("OK");
            EngineLoop.Advance(0.2f);
            Show("A refused nickname");
            Editor.Tap("OK");
            UnityEngine.Object.FindObjectOfType<InputField>().text = "Hero1";
            Editor.Tap("OK");
            EngineLoop.Advance(0.2f);
            Show("Tutorial complete, nickname " + MyInfo.Instance.Playerinfo.Nickname);
        }

        /// <summary>
        /// Plays the tutorial arena that is open: the battle's events are posted as the mission
        /// asks for them, until it ends and the lobby is back.
        /// </summary>
        public static void PlayArena()
        {
            // Runs at most 60 one-second turns and stops early once the StepController reports the
            // end. Each turn taps the NPC's next button, posts the shot, sling and combo events,
            // and trades damage between actors, so whichever step is waiting sees its event.
            var steps = UnityEngine.Object.FindObjectOfType<StepController>();
            Console.WriteLine("  [arena] mission " + MyInfo.Instance.SelectedMissionId);
            var enemySummoner = Actor(11);
            for (var turn = 0; turn < 60 && !steps.IsEnd; turn++)
            {
                EngineLoop.Advance(1f);
                var screen = Editor.Screen();
                if (screen.Length > 0)
                    Console.WriteLine("  [arena] step " + steps.CurrentStepIndex + "\n" + screen);
                // When no TutorialMessage exists, the ?. chain passes null to Tap.
                Editor.Tap(UnityEngine.Object.FindObjectOfType<UI2.Tutorial.TutorialMessage>()?.transform.parent.Find("NpcMessage/NpcNext")?.GetComponent<Button>());
                Post(EventAttributeType.OnShot);
                Post(EventAttributeType.OnSlingActionActivate, new OnSlingActionActivateParam { Serial = 2 });
                Post(EventAttributeType.OnComboActionActivate, new OnComboActionActivateParam { Serial = 2 });
                // The player summoner hits actor 12 on even turns and actor 13 on odd ones: turn 0
                // hits 12 and turn 1 hits 13.
                Actor(1).SkillHit(Actor(12 + turn % 2), 1001, 10);
                Actor(12).Damage(Actor(2), 30, AttackType.Sling);
                Actor(13).Damage(Actor(2), 30, AttackType.Combo);
                // On the last step (index 4 when StepCount is 5), while the enemy summoner still
                // has hp, this posts a monster death, drains the summoner's hp to 0 and posts the
                // monster-dead end. Once its hp reaches 0, this block does not run again.
                if (steps.CurrentStepIndex == steps.StepCount - 1 && enemySummoner.Hp > 0)
                {
                    Post(EventAttributeType.OnDead, new OnDeadParam { Serial = 12, Team = TeamType.Red });
                    enemySummoner.ChangeHp(-enemySummoner.Hp, ChangeHpReason.Damage);
                    Post(EventAttributeType.OnTutorial2MonsterDeadEnd);
                }
                Post(EventAttributeType.OnTurnEndAvailable);
                Post(EventAttributeType.OnChangeTurn);
            }
            Console.WriteLine("  [arena] mission ended, success: " + steps.IsSuccess);
            // These 2.5 s let the end of the mission play out and the lobby come back before the
            // caller prints.
            EngineLoop.Advance(2.5f);
        }

        private static Actor Actor(int serial)
        {
            // Returns the first Actor with that serial, or null if there is none.
            return Array.Find(UnityEngine.Object.FindObjectsOfType<Actor>(), actor => actor.Serial == serial);
        }

        private static void Post(EventAttributeType type, EventParamType param = null)
        {
            EventSystem.Instance.Post(type, param);
        }

        public static void Show(string title)
        {
            Console.WriteLine("== " + title);
            Console.WriteLine(Editor.Screen());
            // The hand pointer is reported only while it is active in the hierarchy, by the name
            // of the object it sits under.
            if (LobbyScene.Hand != null && LobbyScene.Hand.activeInHierarchy)
                Console.WriteLine("  (hand points at " + LobbyScene.Hand.transform.parent.name + ")");
        }
    }
}
