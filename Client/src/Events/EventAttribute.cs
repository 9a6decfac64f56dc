/*
 * Lists the names of events that can be posted, and lets a method mark itself, once or several
 * times, as a receiver of one of them.
 */
using System;

namespace Events
{
    public enum EventAttributeType
    {
        OnInitPlayerInfo,
        OnPopupLinkSocial,
        OnCancelLinkSocialPopup,
        OnChangeNickName,
        OnCloseMonsterTooltip,
        OnMonsterLevelUp,
        OnOpenCube,
        OnPlayerProfile,
        OnChangeDeckOk,
        OnChangeDeckFail,
        OnTurnEndAvailable,
        OnChangeTurn,
        OnShot,
        OnComboActionActivate,
        OnSlingActionActivate,
        OnDead,
        OnTutorial2MonsterDeadEnd
    }

    /// <summary>
    /// Marks a method of a registered object as the receiver of one event type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventAttribute : Attribute
    {
        /// <summary>
        /// EventSystem compares this with the posted type to decide whether the marked method is
        /// invoked.
        /// </summary>
        public EventAttributeType Type;

        public EventAttribute(EventAttributeType type)
        {
            Type = type;
        }
    }
}
