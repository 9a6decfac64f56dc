using System.Collections.Generic;
using UI2.Common;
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
            Editor.Prefab("ui2/common:Blank", root => { });
            Editor.Prefab("ui2/common:AgreeMessageBox", root =>
            {
                Editor.Text("Terms", root.transform).text = "Terms of service";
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
            Editor.Prefab("ui2/common:CubeOpenPopup", root => Editor.Add<CubeOpenPopup>(root,
                "_gradeField", Editor.Text("CubeGrade", root.transform), "_rewardField", Editor.Text("CubeReward", root.transform),
                "_descriptionField", Editor.Text("CubeDescription", root.transform), "_closeButton", Editor.Button("Close", root.transform, "Close")));
            Editor.Prefab("ui2/lobby:MonsterTooltip", root => Editor.Add<MonsterTooltip>(root,
                "_nameField", Editor.Text("MonsterName", root.transform), "_levelField", Editor.Text("MonsterLevel", root.transform),
                "_hpField", Editor.Text("MonsterHp", root.transform), "_levelUpButton", Editor.Button("LevelUp", root.transform, "Level up"),
                "_closeButton", Editor.Button("Close", root.transform, "Close tooltip")));
        }
    }
}
