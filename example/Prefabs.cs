/*
 * Registers each prefab the client loads under a "bundle:name" key and builds it in code. A root
 * object gets one UI component, and that component's fields are set to child texts, buttons and
 * blank objects made under the root. Program.Start calls Add before the first scene is built.
 * Profile and MysticOrb build the two larger popups: their rows, list elements and sub-panels are
 * made first so that all of them can be handed to the popup component's fields in one final call.
 */
using System.Linq;
using Common.Types;
using UI2.Common;
using UI2.Common.MysticOrbInfoPopup;
using UI2.Lobby.Battle.View;
using UI2.Lobby.Deck;
using UI2.Lobby.Deck.View;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The prefabs the client loads through BundleManager, as blank objects wired as the editor
    /// would.
    /// </summary>
    public static class Prefabs
    {
        public static void Add()
        {
            // Blank's builder does nothing, so the prefab is a bare root with no component added.
            Editor.Prefab("ui2/common:Blank", root => { });
            Editor.Prefab("ui2/common:AgreeMessageBox", root =>
            {
                Editor.Text("Terms", root.transform).text = "Terms of service";
                // After the root, the arguments come in pairs: a field name of the component, then
                // the object set to that field. The last argument of Editor.Button is the label
                // that Program taps by, as in Editor.Tap("Agree").
                Editor.Add<AgreeMessageBox>(root, "_agreeButton", Editor.Button("Agree", root.transform, "Agree"));
            });
            Editor.Prefab("ui2/common:MessageBox", root =>
            {
                Editor.Make<Image>("Background", root.transform);
                var buttons = Editor.Blank("Buttons", root.transform);
                Editor.Add<MessageBox>(root, "_titleField", Editor.Text("MessageTitle", root.transform),
                    "_messageField", Editor.Text("Message", root.transform),
                    "_buttonTemplate", Editor.Button("Button", buttons.transform, "Button"),
                    "_closeButton", Editor.Button("Close", root.transform, "X"));
            });
            Editor.Prefab("ui2/common:InputMessageBox", root =>
            {
                var buttons = Editor.Blank("Buttons", root.transform);
                Editor.Add<InputMessageBox>(root, "_titleField", Editor.Text("InputTitle", root.transform),
                    "_inputField", Editor.Make<InputField>("Input", root.transform),
                    "_buttonTemplate", Editor.Button("Button", buttons.transform, "Button"));
            });
            // This close button's label is plain "Close". That is what Program taps after crafting
            // a cube.
            Editor.Prefab("ui2/common:CubeOpenPopup", root => Editor.Add<CubeOpenPopup>(root,
                "_gradeField", Editor.Text("CubeGrade", root.transform), "_rewardField", Editor.Text("CubeReward", root.transform),
                "_descriptionField", Editor.Text("CubeDescription", root.transform), "_closeButton", Editor.Button("Close", root.transform, "Close")));
            // Each popup's close button has its own label, such as "Close tooltip" and "Close
            // skill", because Program picks buttons by label text. Renaming a label means changing
            // the matching tap. "Level up" is tapped the same way.
            Editor.Prefab("ui2/lobby:MonsterTooltip", root => Editor.Add<MonsterTooltip>(root,
                "_nameField", Editor.Text("MonsterName", root.transform), "_levelField", Editor.Text("MonsterLevel", root.transform),
                "_hpField", Editor.Text("MonsterHp", root.transform), "_levelUpButton", Editor.Button("LevelUp", root.transform, "Level up"),
                "_closeButton", Editor.Button("Close", root.transform, "Close tooltip")));
            Editor.Prefab("ui2/lobby:SkillTooltip", root => Editor.Add<SkillTooltip>(root,
                "_nameField", Editor.Text("SkillName", root.transform), "_levelField", Editor.Text("SkillLevel", root.transform),
                "_costField", Editor.Text("SkillCost", root.transform), "_kindField", Editor.Text("SkillKind", root.transform),
                "_closeButton", Editor.Button("Close", root.transform, "Close skill")));
            // There is one empty prefab per listed grade, keyed by the enum member's name:
            // ConsumeGrade.GOLD gives "ui2/common:League_GOLD". A grade not in this array gets no
            // prefab.
            foreach (var grade in new[] { ConsumeGrade.SILVER, ConsumeGrade.GOLD, ConsumeGrade.PLATINUM, ConsumeGrade.DIAMOND })
                Editor.Prefab("ui2/common:League_" + grade, root => { });
            Editor.Prefab("ui2/common:CubeInfoPopup", root => Editor.Add<CubeInfoPopup>(root,
                "_titleField", Editor.Text("CubeInfoTitle", root.transform), "_arenaPointField", Editor.Text("CubeInfoPoint", root.transform),
                "_closeButton", Editor.Button("Close", root.transform, "Close cube info")));
            Editor.Prefab("ui2/common:ProfilePopup", Profile);
            Editor.Prefab("ui2/common:MysticOrbInfoPopup", MysticOrb);
        }

        /// <summary>
        /// Builds the profile popup. The four rows are made first because the texts, slots and
        /// marks are placed inside them by index; ProfilePopup is added last and gets every field
        /// in one call.
        /// </summary>
        private static void Profile(GameObject root)
        {
            Editor.Add<CanvasScaler>(root);
            // The row order fixes the indices used below: 0 is InfoRow, 1 is BestEloRow, 2 is
            // DeckRow and 3 is StatRow. Reordering these names puts fields into the wrong row.
            var contents = new[] { "InfoRow", "BestEloRow", "DeckRow", "StatRow" }.Select(name =>
            {
                var row = Editor.Blank(name, root.transform);
                ((RectTransform)row.transform).sizeDelta = new Vector2(600, 120);
                return row;
            }).ToList();
            // Seven deck slots, Slot1 to Slot7, are made under DeckRow. Each slot gets a
            // ButtonController, and Program invokes the OnButtonClick of DeckRow/Slot2 to open a
            // monster tooltip.
            var elements = Enumerable.Range(1, 7).Select(slot =>
            {
                var element = Editor.Make<Element>("Slot" + slot, contents[2].transform);
                Editor.Add<ButtonController>(element.gameObject);
                // Wire returns the component it set fields on, so this list holds the Element
                // components that are later passed as "elements".
                return Editor.Wire(element, "_nameField", Editor.Text("SlotName", element.transform), "_levelField", Editor.Text("SlotLevel", element.transform));
            }).ToList();
            // The copy box gets three buttons, labelled "Deck 1" to "Deck 3", as its _deckButtons
            // list. It is hidden once built, so the popup opens without it. Program taps "Copy
            // deck" and then "Deck 2".
            var copyMessageBox = Editor.Make<CopyMessageBox>("CopyMessageBox", root.transform);
            Editor.Wire(copyMessageBox, "_deckButtons", Enumerable.Range(1, 3).Select(deckNo =>
                Editor.Button("Deck" + deckNo, copyMessageBox.transform, "Deck " + deckNo)).ToList());
            copyMessageBox.gameObject.SetActive(false);
            // The league marks are blank objects; Program prints the child count of
            // InfoRow/LeagueMark after the popup shows. The two stat rows are TooltipElements
            // built by Row.
            Editor.Add<ProfilePopup>(root, "_xButton", Editor.Button("X", root.transform, "X"), "_blankButton", Editor.Button("Blank", root.transform),
                "_nickName", Editor.Text("NickName", contents[0].transform), "_oid", Editor.Text("Oid", contents[0].transform),
                "_elo", Editor.Text("Rating", contents[0].transform), "_tier", Editor.Text("OrbLevel", contents[0].transform),
                "_leagueMark", Editor.Blank("LeagueMark", contents[0].transform), "_bestElo", Editor.Text("BestRating", contents[1].transform),
                "_seasonLeagueMark", Editor.Blank("SeasonLeagueMark", contents[1].transform), "_rawImage", Editor.Make<RawImage>("Summoner", contents[2].transform),
                "elements", elements, "_playerLevel", Editor.Text("PlayerLevel", contents[3].transform),
                "_hp", Row("Hp", contents[3].transform), "_countrAttack", Row("Attack", contents[3].transform),
                "_copyButton", Editor.Button("Copy", root.transform, "Copy deck"), "_copyMessageBox", copyMessageBox,
                "_contents", contents, "_container", Editor.Blank("Container", root.transform), "_message", Editor.Blank("Message", root.transform));
        }

        /// <summary>
        /// Makes a TooltipElement whose three texts are named from the given name, then returns it
        /// wired. For example, "Hp" gives HpTitle, HpValue and HpDesc.
        /// </summary>
        private static TooltipElement Row(string name, Transform parent)
        {
            var row = Editor.Make<TooltipElement>(name, parent);
            return Editor.Wire(row, "_titleField", Editor.Text(name + "Title", row.transform),
                "_valueField", Editor.Text(name + "Value", row.transform), "_descField", Editor.Text(name + "Desc", row.transform));
        }

        /// <summary>
        /// Builds the mystic-orb popup. The level row, the orb with its progress bar and the league
        /// notice are made and wired first, then passed to MysticOrbInfoPopup along with the close
        /// button, the texts and the scroll parts. The notice is hidden once built.
        /// </summary>
        private static void MysticOrb(GameObject root)
        {
            // This single 600 by 100 row becomes the popup's _element.
            var element = Editor.Make<LevelInfoElement>("Row", root.transform);
            ((RectTransform)element.transform).sizeDelta = new Vector2(600, 100);
            Editor.Wire(element, "_nameField", Editor.Text("RowName", element.transform),
                "_arenaPointField", Editor.Text("RowPoint", element.transform), "_cubeInfoButton", Editor.Button("Cube", element.transform, "Cube"));
            var orb = Editor.Make<MysticOrbInfo>("MysticOrbInfo", root.transform);
            var fill = Editor.Make<Image>("Fill", orb.transform);
            // A Filled image draws only its fillAmount share of itself, which is how a progress
            // bar can show partial progress.
            fill.type = Image.Type.Filled;
            // Make also takes field pairs. The bar's _progressBar is the fill image, while the
            // orb's _progressBar below is the bar itself.
            var bar = Editor.Make<ProgressBar>("Progress", orb.transform, "_progressBar", fill);
            Editor.Wire(orb, "_levelField", Editor.Text("OrbLevel", orb.transform), "_progressBar", bar);
            var notice = Editor.Make<LeagueNotice>("LeagueNotice", root.transform);
            Editor.Wire(notice, "_gradeField", Editor.Text("League", notice.transform), "_timeField", Editor.Text("LeagueTime", notice.transform),
                "_newMark", Editor.Blank("New", notice.transform));
            notice.gameObject.SetActive(false);
            // Program reads the localPosition.y of Content after the popup opens, to show how far
            // it scrolled.
            Editor.Add<MysticOrbInfoPopup>(root, "_closeButton", Editor.Button("Close", root.transform, "Close orb info"),
                "_nameField", Editor.Text("OrbTitle", root.transform), "_descField", Editor.Text("OrbDesc", root.transform),
                "_element", element, "_content", Editor.Blank("Content", root.transform), "_scrollRect", Editor.Make<ScrollRect>("Scroll", root.transform),
                "_mysticOrbInfo", orb, "_leagueNotice", notice);
        }
    }
}
