/*
 * BuildFirst creates the GameManager object with LobbyHandler and GameManager, then calls Build.
 * Build lays out the top bar, the battle, deck and craft views, the bottom menu and the tutorial
 * overlay under one Lobby root. Hand, MessageHand and Badge are held in public static fields.
 */
using System.Collections.Generic;
using System.Linq;
using UI2.Common;
using UI2.Lobby;
using UI2.Lobby.Battle;
using UI2.Lobby.Common;
using UI2.Lobby.Deck.View;
using UI2.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The first scene: the GameManager with the lobby server's client, and the lobby with its
    /// tabs and the lobby tutorial, laid out as the editor would. Like a scene load, every object
    /// is wired before any of them wakes.
    /// </summary>
    public static class LobbyScene
    {
        public static GameObject Hand;
        public static GameObject MessageHand;
        public static PlayerInfo Badge;

        public static void BuildFirst()
        {
            var manager = new GameObject("GameManager");
            // The object stays inactive while both components are added, so they wake together on
            // SetActive(true) rather than one at a time.
            manager.SetActive(false);
            manager.AddComponent<LobbyHandler>();
            manager.AddComponent<GameManager>();
            manager.SetActive(true);
            // Build runs after the manager is active, so its components have woken before any
            // lobby object exists.
            Build();
        }

        public static void Build()
        {
            var root = Editor.Blank("Lobby");
            // While the root is off, Make's own SetActive(true) only marks each child active.
            // Nothing wakes until the root is turned on at the end.
            root.SetActive(false);
            var tutorialMode = Editor.Blank("TutorialMode", root.transform);
            var modeSelect = Editor.Make<ScrollSnapRect>("ModeSelect", root.transform);
            Badge = Editor.Make<PlayerInfo>("PlayerInfo", root.transform);
            // Wiring Badge after Make works only because the inactive root has kept PlayerInfo
            // from waking.
            Editor.Wire(Badge, "_nickNameField", Editor.Text("Nickname", Badge.transform),
                "_arenaPointField", Editor.Text("ArenaPoint", Badge.transform), "_flag", Editor.Make<Image>("Flag", Badge.transform));
            Editor.Make<LobbyView>("TopBar", root.transform, "_playerInfo", Badge);

            var battle = Editor.Blank("BattleView", root.transform);
            var startButton = Editor.Button("Start", battle.transform, "Start");
            Editor.Add<Image>(startButton.gameObject);
            Editor.Add<BattleView>(battle, "_startButton", startButton);

            var deck = Editor.Blank("DeckView", root.transform);
            var select = Editor.Make<Select>("Select", deck.transform);
            Editor.Wire(select, "_upgradeButton", Editor.Button("Upgrade", select.transform, "Upgrade"),
                "_closeButton", Editor.Button("CloseSelect", select.transform, "Close select"));
            // Select is hidden before the root turns on, so it stays hidden once the lobby
            // activates.
            select.gameObject.SetActive(false);
            // Four cards with element ids 101 to 104, the same ids ArenaScene gives the player's
            // monsters. All four cards share the one Select panel.
            var elements = Enumerable.Range(101, 4).Select(id =>
            {
                var element = Editor.Make<Element>("Monster" + id, deck.transform);
                Editor.Add<ButtonController>(element.gameObject);
                return Editor.Wire(element, "_nameField", Editor.Text("CardName", element.transform),
                    "_levelField", Editor.Text("CardLevel", element.transform), "_select", select, "_elementId", id);
            }).ToList();

            var craft = Editor.Blank("CraftView", root.transform);
            var craftButton = Editor.Button("CraftButton", craft.transform);
            Editor.Make<Image>("Background", craftButton.transform);
            Editor.Add<CraftButton>(craftButton.gameObject, "_elixirTextField", Editor.Text("Elixir", craftButton.transform),
                "_batteryTextField", Editor.Text("Battery", craftButton.transform), "_title", Editor.Text("CraftTitle", craftButton.transform));
            var craftLock = Editor.Blank("CraftLock", craft.transform);
            var motion = Editor.Make<MakeCubeMotion>("MakeCubeMotion", craft.transform);
            Editor.Wire(motion, "_gradeField", Editor.Text("Making", motion.transform));
            motion.gameObject.SetActive(false);
            var craftMotion = Editor.Make<CraftMotion>("CraftMotion", craft.transform, "_makeCubeMotion", motion);

            var views = new List<GameObject> { battle, deck, craft };
            var bottomMenu = Editor.Make<BottomMenu>("BottomMenu", root.transform, "_views", views);
            // One tab button is built per view, in the order of _views. For example, DeckView
            // gives a DeckTab object labelled Deck.
            Editor.Wire(bottomMenu, "_buttons", views.Select(view => Editor.Button(view.name.Replace("View", "Tab"),
                bottomMenu.transform, view.name.Replace("View", ""))).ToList());
            // Only BattleView is left active, so the lobby opens showing the battle view.
            deck.SetActive(false);
            craft.SetActive(false);

            var tutorial = Editor.Make<LobbyTutorialMessage>("LobbyTutorialMessage", tutorialMode.transform);
            Editor.Add<CanvasScaler>(tutorial.gameObject);
            MessageHand = Editor.Blank("MessageHand", tutorial.transform);
            Hand = Editor.Blank("Hand", tutorial.transform);
            var navi = Editor.Make<TutorialNavi>("Navi", tutorial.transform);
            Editor.Wire(navi, "_textField", Editor.Text("Navi", navi.transform));
            // The tutorial holds references into every other part of the lobby, so this wiring has
            // to wait until all of those parts exist.
            Editor.Wire(tutorial, "_messageHand", MessageHand, "_messageHandTextField", Editor.Text("MessageHandText", MessageHand.transform),
                "_hand", Hand, "_navi", navi, "_bottomMenu", bottomMenu, "_craftButton", craftButton, "_craftLock", craftLock,
                "_startButton", startButton, "_modeSelect", modeSelect, "_tutorialMode", tutorialMode,
                "_deckMonsterElement", elements, "_deckSelect", select, "_craftMotion", craftMotion);
            // Turning the root on wakes every component built above, with all their fields already
            // set.
            root.SetActive(true);
        }
    }
}
