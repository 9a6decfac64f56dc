/*
 * Payload classes for posted events, all derived from EventParamType so that one delivery
 * signature can carry any of them; a receiver gets the base type and must cast to the subclass
 * that goes with its event.
 */
using System.Collections.Generic;
using Common.Types;
using Net.WWW.Model;

namespace Events
{
    /// <summary>
    /// Events posted without a payload are delivered a bare instance of this class, because
    /// EventSystem.Post replaces null with one.
    /// </summary>
    public class EventParamType
    {
    }

    public class OnComboActionActivateParam : EventParamType
    {
        public int Serial;
    }

    public class OnSlingActionActivateParam : EventParamType
    {
        public int Serial;
    }

    public class OnDeadParam : EventParamType
    {
        public int Serial;
        public TeamType Team;
    }

    public class OnInitPlayerInfoParam : EventParamType
    {
        public LoginInfo LoginInfo;
    }

    public class OnChangeNickNameParam : EventParamType
    {
        public ResultModel Result;
    }

    public class OnMonsterLevelUpParam : EventParamType
    {
        public int MonsterId;
        public int Level;
    }

    public class OnOpenCubeParam : EventParamType
    {
        public NetworkCommon.ErrorCode Errors;
        public ConsumeGrade Grade;
        public List<MonsterCapsuleModel> RewardList;
        public int DisplayId;
    }

    public class OnPlayerProfileParam : EventParamType
    {
        public ProfileModel ProfileModel;
    }

    /// <summary>
    /// LobbyHandler sends this same type with both the deck success and the deck failure event.
    /// </summary>
    public class OnChangeDeckOkParam : EventParamType
    {
        public int DeckNo;
    }
}
