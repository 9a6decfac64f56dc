using Common.Types;
using Events;
using UnityEngine;

namespace UI2.Lobby
{
    /// <summary>
    /// The lobby's top bar: once the player's info arrives, the badge shows it and opens the
    /// player's profile when tapped, and a nickname the server accepts.
    /// </summary>
    public class LobbyView : MonoBehaviour
    {
        [SerializeField] private PlayerInfo _playerInfo;

        private void Awake()
        {
            EventSystem.Instance.Register(this);
        }

        private void OnDestroy()
        {
            EventSystem.Instance.Unregister(this);
        }

        [Event(EventAttributeType.OnInitPlayerInfo)]
        public void OnInitPlayerInfo(OnInitPlayerInfoParam param)
        {
            _playerInfo.OnMyInfo(true);
        }

        [Event(EventAttributeType.OnChangeNickName)]
        public void OnChangeNickName(OnChangeNickNameParam param)
        {
            if (param.Result.ErrorCode == LobbyErrors.OK)
                _playerInfo.OnResetNickName(LobbyModel.Instance.Nickname);
        }
    }
}
