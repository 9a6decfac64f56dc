// Stand-in for the game's lobby server: it keeps players, their cards, decks, nicknames and
// missions in memory and answers each request, as JSON, from that state.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class LobbyServer
    {
        public const string UnknownNickname = "UI.NickName.Unknown";
        private const int MaxLevel = 10;

        private class Player
        {
            public long Pid;
            public string Nickname = UnknownNickname;
            public string Country;
            public int ArenaPoint;
            public int BestElo;
            public int AccountLevel = 1;
            public int LastClearedTutorialArena;
            public int OpenedCubes;
            public Dictionary<int, int> Levels = new Dictionary<int, int>();
            public Dictionary<int, int> Counts = new Dictionary<int, int>();
            public List<Dictionary<int, int>> Decks = new List<Dictionary<int, int>>();
            public HashSet<int> CompletedMissions = new HashSet<int>();
        }

        // The cards every new player starts with: the summoner (its level is kept under its
        // skill), four monsters and two skills.
        private static readonly int[] Monsters = { 101, 102, 103, 104 };
        private static readonly int[] Skills = { 1001, 1002, 1003 };
        private const int Summoner = 1;
        private const int SummonerSkill = 1001;

        private readonly Dictionary<string, Player> _devices = new Dictionary<string, Player>();
        private readonly Dictionary<long, Player> _players = new Dictionary<long, Player>();
        private long _nextPid = 1000001;

        public static readonly LobbyServer Instance = new LobbyServer();

        public string Request(string api, string json)
        {
            var request = JObject.Parse(json);
            Player player = null;
            if (request["Pid"] != null)
                _players.TryGetValue((long)request["Pid"], out player);

            object reply;
            switch (api)
            {
                case "login": reply = Login((string)request["DeviceId"], (string)request["Country"]); break;
                case "profile": reply = Profile((long)request["TargetPid"]); break;
                case "nickname": reply = ChangeNickname(player, (string)request["Nickname"]); break;
                case "deck": reply = UpdateDeck(player, (int)request["DeckNo"], request["SlotData"].ToObject<Dictionary<int, int>>()); break;
                case "mission": reply = CompleteMission(player, (int)request["MissionId"]); break;
                case "levelup": reply = MonsterLevelUp(player, (int)request["MonsterId"]); break;
                case "cards": reply = Cards(player); break;
                default: throw new ArgumentException("Unknown api : " + api);
            }
            return JsonConvert.SerializeObject(reply);
        }

        private object Login(string deviceId, string country)
        {
            Player player;
            if (!_devices.TryGetValue(deviceId, out player))
            {
                player = new Player { Pid = _nextPid++, Country = country };
                foreach (var id in Monsters.Concat(Skills))
                {
                    player.Levels[id] = 1;
                    player.Counts[id] = 0;
                }
                var deck = new Dictionary<int, int> { { 1, Summoner } };
                foreach (var id in Monsters.Concat(Skills.Skip(1)))
                    deck[deck.Count + 1] = id;
                for (var i = 0; i < 3; i++)
                    player.Decks.Add(new Dictionary<int, int>(deck));
                _devices[deviceId] = player;
                _players[player.Pid] = player;
            }

            return new
            {
                PlayerInfo = PlayerInfo(player),
                Cards = Cards(player),
                Summoners = new[] { new { Id = Summoner, SummonerSkillId = SummonerSkill } }
            };
        }

        private static object PlayerInfo(Player player)
        {
            return new { player.Pid, player.Nickname, player.Country, player.ArenaPoint, player.LastClearedTutorialArena };
        }

        private static object Cards(Player player)
        {
            return player.Levels.Select(card => new
            {
                Id = card.Key,
                Type = Skills.Contains(card.Key) ? "Skill" : "Monster",
                NameStr = (Skills.Contains(card.Key) ? "Skill.Name." : "Monster.Name.") + card.Key,
                Level = card.Value,
                Count = player.Counts[card.Key]
            }).Concat(new[] { new { Id = Summoner, Type = "Summoner", NameStr = "Summoner.Name." + Summoner, Level = player.Levels[SummonerSkill], Count = 0 } }).ToList();
        }

        private object Profile(long targetPid)
        {
            Player player;
            if (!_players.TryGetValue(targetPid, out player))
                return new { ErrorCode = "NotFound" };

            var deck = player.Decks[0];
            return new
            {
                ErrorCode = "None",
                player.Nickname,
                player.ArenaPoint,
                player.BestElo,
                player.AccountLevel,
                CurrentDeck = new
                {
                    SlotData = deck,
                    LevelData = deck.Values.Where(player.Levels.ContainsKey).Append(SummonerSkill).Distinct().ToDictionary(id => id, id => player.Levels[id])
                }
            };
        }

        /// <summary>
        /// A nickname is refused when it is empty, longer than 15, has anything but letters and
        /// digits, is the placeholder, or another player has it.
        /// </summary>
        private object ChangeNickname(Player player, string nickname)
        {
            var isValid = !string.IsNullOrEmpty(nickname) && nickname.Length <= 15 && nickname.All(char.IsLetterOrDigit) &&
                          !_players.Values.Any(other => other != player && other.Nickname == nickname);
            if (!isValid)
                return new { ErrorCode = "InvalidNickname", ErrorText = "Invalid nickname : " + nickname };

            player.Nickname = nickname;
            return new { ErrorCode = "OK", ErrorText = string.Empty };
        }

        private object UpdateDeck(Player player, int deckNo, Dictionary<int, int> slotData)
        {
            var isValid = deckNo >= 1 && deckNo <= player.Decks.Count && slotData.Count > 0 &&
                          slotData.All(slot => slot.Key == 1 ? slot.Value == Summoner : player.Levels.ContainsKey(slot.Value));
            if (isValid)
                player.Decks[deckNo - 1] = new Dictionary<int, int>(slotData);
            return new { IsOk = isValid, DeckNo = deckNo };
        }

        /// <summary>
        /// Tutorial arenas are missions 1 to 3. Mission 51, the tutorial's first craft, gives a
        /// normal cube, opened at once: a card of the lowest-level deck monster.
        /// </summary>
        private object CompleteMission(Player player, int missionId)
        {
            player.CompletedMissions.Add(missionId);
            if (missionId <= 3)
                player.LastClearedTutorialArena = Math.Max(player.LastClearedTutorialArena, missionId);
            if (missionId != 51)
                return new { MissionId = missionId };

            var monster = Monsters.OrderBy(id => player.Levels[id]).ThenBy(id => id).First();
            player.Counts[monster]++;
            player.OpenedCubes++;
            return new
            {
                MissionId = missionId,
                Cube = new { Grade = "Normal", DisplayId = player.OpenedCubes, RewardList = new[] { new { MonsterId = monster, Count = 1 } } }
            };
        }

        private object MonsterLevelUp(Player player, int monsterId)
        {
            int count;
            if (!player.Counts.TryGetValue(monsterId, out count) || count == 0 || player.Levels[monsterId] >= MaxLevel)
                return new { IsOk = false, MonsterId = monsterId };

            player.Counts[monsterId]--;
            player.Levels[monsterId]++;
            return new { IsOk = true, MonsterId = monsterId, Level = player.Levels[monsterId] };
        }
    }
}
