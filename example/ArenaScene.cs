/*
 * Lays out the tutorial arena under one Arena root in a single pass. The private Actor helper sets
 * each actor's serial, id, team, HP and summoner flag, and places it along the x axis by team.
 */
using Common.Types;
using Mission;
using UI2.Mission;
using UI2.Tutorial;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The tutorial arena as the editor would lay it out: the mission's StepController, its
    /// messages, and the actors of both teams. The battle itself is not in this code.
    /// </summary>
    public static class ArenaScene
    {
        public static void Build()
        {
            var root = Editor.Blank("Arena");
            Editor.Make<StepController>("StepController", root.transform);

            var npc = Editor.Blank("NpcMessage", root.transform);
            var direction = Editor.Blank("DirectionMessage", root.transform);
            var bubble = Editor.Blank("SpeechBubble", root.transform);
            // Make activates this object only after wiring, so the three panels are already
            // assigned when TutorialMessage wakes. The panels are still active at that moment and
            // are hidden just below.
            Editor.Make<TutorialMessage>("TutorialMessage", root.transform,
                "_npcMessage", npc, "_npcTextField", Editor.Text("Npc", npc.transform),
                "_npcNextButton", Editor.Button("NpcNext", npc.transform),
                "_directionMessage", direction, "_directionTextField", Editor.Text("Direction", direction.transform),
                "_speechBubble", bubble, "_speechBubbleTextField", Editor.Text("SpeechBubble", bubble.transform));
            npc.SetActive(false);
            direction.SetActive(false);
            bubble.SetActive(false);

            var mission = Editor.Blank("MissionState", root.transform);
            Editor.Make<MissionStateMessage>("MissionStateMessage", mission.transform,
                "_titleField", Editor.Text("MissionTitle", mission.transform), "_messageField", Editor.Text("Mission", mission.transform));

            // Serials 1 to 5 are Blue: the summoner, then monsters with ids 101 to 104. Serials 11
            // to 13 are Red. The placement in Actor relies on Red serials starting above 10.
            Actor("MySummoner", root.transform, 1, 1, TeamType.Blue, 1000, true);
            for (var i = 0; i < 4; i++)
                Actor("MyMonster" + (i + 1), root.transform, 2 + i, 101 + i, TeamType.Blue, 300, false);
            Actor("EnemySummoner", root.transform, 11, 2, TeamType.Red, 500, true);
            Actor("EnemyMonster1", root.transform, 12, 201, TeamType.Red, 200, false);
            Actor("EnemyMonster2", root.transform, 13, 202, TeamType.Red, 200, false);
        }

        private static void Actor(string name, Transform parent, int serial, int id, TeamType team, int hp, bool isSummoner)
        {
            // Make is given no fields here, so the actor wakes before Serial, Id, Team, Hp and
            // IsSummoner are set below.
            var actor = Editor.Make<Actor>(name, parent);
            actor.Serial = serial;
            actor.Id = id;
            actor.Team = team;
            actor.Hp = hp;
            actor.IsSummoner = isSummoner;
            // Blue actors sit at negative x and Red actors at positive x. For example, MyMonster2
            // (serial 3) goes to -300 and EnemyMonster1 (serial 12) goes to 200.
            actor.transform.localPosition = new Vector3(team == TeamType.Blue ? -100 * serial : 100 * (serial - 10), 0, 0);
        }
    }
}
