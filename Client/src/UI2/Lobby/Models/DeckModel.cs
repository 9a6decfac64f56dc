using System;
using System.Collections.Generic;
using Common.Types;

namespace UI2.Lobby.Models
{
    public enum ElementType
    {
        Monster,
        Skill,
        Summoner
    }

    /// <summary>
    /// A monster, skill or summoner card as the deck shows it, with the spare cards held.
    /// </summary>
    public class ElementModel
    {
        public int Id;
        public ElementType Type;
        public string NameStr;
        public MonsterGrade Grade;
        public int Level;
        public int Count;
        public int UseingCost;
        public int MinimumArena;
        public bool IsHide;
        public bool IsUsable;
    }

    public class SummonerModel
    {
        public int Id;
        public int SummonerSkillId;
    }

    /// <summary>
    /// Every card the game has, as the player holds them, and the summoners with their skills.
    /// </summary>
    public class DeckModel
    {
        private static DeckModel _instance;

        public List<ElementModel> ElementList = new List<ElementModel>();
        public List<SummonerModel> SummonerList = new List<SummonerModel>();
        public Action OnChange;

        public static DeckModel Instance
        {
            get { return _instance ?? (_instance = new DeckModel()); }
        }
    }
}
