/*
 * Fills a player card's nickname, country flag and arena point fields. The values come either from
 * the lobby's own-player data or from values passed in for another player. OnMyInfo can also turn
 * the card into a button that opens the profile popup.
 */
using DynamicInfo;
using UI2.Lobby;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utility;

public class PlayerInfo : MonoBehaviour
{
    [SerializeField] private Text   _nickNameField;
    [SerializeField] private Text   _arenaPointField;

    [SerializeField] private Image _flag;

    public void OnMyInfo(bool isUseProfileButton = false)
    {
        OnResetNickName(LobbyModel.Instance.Nickname);

        var flagAtlasName = "FlagAtlas_" + LobbyModel.Instance.PlayerInfo.Country;

        // The flag and arena point fields are optional on the prefab and are skipped when
        // unassigned; the nickname field is not checked, so it must be assigned.
        if (_flag != null)
        {
            // The sprite is looked up by the name "FlagAtlas_" followed by the country value.
            _flag.sprite = LoadAllSprite.Instance.GetFlagAtlas(flagAtlasName);
        }

        if (_arenaPointField != null)
        {
            _arenaPointField.text = LobbyModel.Instance.ArenaPoint.ToString();
        }

        if(isUseProfileButton)
        OnUseButton();
    }

    /// <summary>
    /// Fills the card the same way as OnMyInfo, but from another player's values, and never adds
    /// the profile button.
    /// </summary>
    public void OnOtherInfo(string nickName, string country, int eloPoint)
    {
        OnResetNickName(nickName);

        if (_flag != null)
        {
            _flag.sprite = LoadAllSprite.Instance.GetFlagAtlas("FlagAtlas_" + country);
        }

        if (_arenaPointField != null)
        {
            _arenaPointField.text = eloPoint.ToString();
        }
    }

    public void OnResetNickName(string nickName)
    {
        _nickNameField.text = nickName;
    }

    /// <summary>
    /// Reuses an existing UIButton or adds one; each call replaces the click listener, so a click
    /// opens the profile once.
    /// </summary>
    private void OnUseButton()
    {
        var btn = GetComponent<UIButton>();
        if (btn == null)
            btn = this.gameObject.AddComponent<UIButton>();

        btn.onClick.RemoveAllListeners();
        // The lambda reads MyInfo.Instance.Pid when the button is clicked, not when the listener
        // is added.
        btn.onClick.AddListener(() => {        
            ProfilePopup.Instance.OnShow(MyInfo.Instance.Pid.ToString());
        });
    }
}
