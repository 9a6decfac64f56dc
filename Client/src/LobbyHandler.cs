/*
 * Talks to the lobby server: Send turns each request into JSON, adds the player id once login has
 * set Playerinfo, and passes the reply to a callback one frame later. Each callback stores the
 * reply's data in MyInfo, LobbyModel or DeckModel and then posts the matching EventSystem event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Common.Types;
using DynamicInfo;
using Events;
using Net.WWW.Model;
using Newtonsoft.Json.Linq;
using Server;
using UI2.Lobby;
using UI2.Lobby.Models;
using UnityEngine;
using Utility;

/// <summary>
/// The lobby server's client: each request is answered on a later frame, and the answer is
/// kept in the models and raised through EventSystem as the event the screens wait for.
/// </summary>
public class LobbyHandler : MonoBehaviour
{
    private const string DeviceIdKey = "DeviceId";

    public void Login()
    {
        // The device id is created once, as a 32-digit hex GUID without hyphens, and read back
        // from PlayerPrefs on later runs.
        if (!PlayerPrefsManager.Instance.Contains(DeviceIdKey))
            PlayerPrefsManager.Instance.Set<string>(DeviceIdKey, Guid.NewGuid().ToString("N"));

        Send("login", new
        {
            DeviceId = PlayerPrefsManager.Instance.Get<string>(DeviceIdKey, string.Empty),
            Country = Country()
        }, reply =>
        {
            // The reply must hold PlayerInfo, Summoners and Cards; OnCards updates the deck before
            // OnInitPlayerInfo is posted.
            var loginInfo = reply.ToObject<LoginInfo>();
            MyInfo.Instance.Playerinfo = loginInfo.PlayerInfo;
            MyInfo.Instance.LastClearedTutorialArena = loginInfo.PlayerInfo.LastClearedTutorialArena;
            LobbyModel.Instance.PlayerInfo = loginInfo.PlayerInfo;
            DeckModel.Instance.SummonerList = reply["Summoners"].ToObject<List<SummonerModel>>();
            OnCards(reply["Cards"]);
            EventSystem.Instance.Post(EventAttributeType.OnInitPlayerInfo, new OnInitPlayerInfoParam { LoginInfo = loginInfo });
        });
    }

    /// <summary>
    /// The device's country, from its region setting; none where the setting names no region.
    /// </summary>
    private static string Country()
    {
        var name = CultureInfo.CurrentCulture.Name;
        // Takes the text after the last hyphen of the culture name: "en-US" gives "US",
        // "zh-Hant-TW" gives "TW", and a name with no hyphen such as "en" gives null.
        return name.Contains("-") ? name.Substring(name.LastIndexOf('-') + 1) : null;
    }

    public void CompleteMission(int missionId)
    {
        Send("mission", new { MissionId = missionId }, reply =>
        {
            // Ids up to 3 count as tutorial arenas, and Math.Max keeps the record from dropping:
            // with 2 cleared, finishing mission 1 leaves 2.
            if (missionId <= 3)
                MyInfo.Instance.LastClearedTutorialArena = Math.Max(MyInfo.Instance.LastClearedTutorialArena, missionId);

            var cube = reply["Cube"];
            // A reply with no Cube property posts no event.
            if (cube == null)
                return;
            var param = cube.ToObject<OnOpenCubeParam>();
            param.Errors = NetworkCommon.ErrorCode.Ok;
            EventSystem.Instance.Post(EventAttributeType.OnOpenCube, param);
        });
    }

    public void ChangeNickname(string nickname)
    {
        Send("nickname", new { Nickname = nickname }, reply =>
        {
            var result = reply.ToObject<ResultModel>();
            // The local nickname changes only on OK, but the result is posted in every case.
            if (result.ErrorCode == LobbyErrors.OK)
                MyInfo.Instance.Playerinfo.Nickname = nickname;
            EventSystem.Instance.Post(EventAttributeType.OnChangeNickName, new OnChangeNickNameParam { Result = result });
        });
    }

    public void PlayerProfile(long pid)
    {
        Send("profile", new { TargetPid = pid }, reply =>
            EventSystem.Instance.Post(EventAttributeType.OnPlayerProfile, new OnPlayerProfileParam { ProfileModel = reply.ToObject<ProfileModel>() }));
    }

    public void UpdatelDeckAll(int deckNo, Dictionary<int, int> slotData)
    {
        Send("deck", new { DeckNo = deckNo, SlotData = slotData }, reply =>
            EventSystem.Instance.Post((bool)reply["IsOk"] ? EventAttributeType.OnChangeDeckOk : EventAttributeType.OnChangeDeckFail,
                new OnChangeDeckOkParam { DeckNo = deckNo }));
    }

    public void MonsterLevelUp(int monsterId)
    {
        Send("levelup", new { MonsterId = monsterId }, reply =>
        {
            // A failed level-up posts nothing and does not refresh the cards.
            if (!(bool)reply["IsOk"])
                return;
            // The card refresh is a second request answered a frame later, so OnMonsterLevelUp is
            // posted before the new cards are in DeckModel.
            Send("cards", new { }, OnCards);
            EventSystem.Instance.Post(EventAttributeType.OnMonsterLevelUp, reply.ToObject<OnMonsterLevelUpParam>());
        });
    }

    /// <summary>
    /// The cards an opened cube gave are in the deck once its popup closes.
    /// </summary>
    public void _OnCubeOpenPopupClosed()
    {
        Send("cards", new { }, OnCards);
    }

    private void OnCards(JToken cards)
    {
        DeckModel.Instance.ElementList = cards.ToObject<List<ElementModel>>();
        DeckModel.Instance.OnChange?.Invoke();
    }

    private void Send(string api, object request, Action<JToken> onReply)
    {
        var json = JObject.FromObject(request);
        // Before login Playerinfo is null, so the login request goes out without a Pid.
        if (MyInfo.Instance.Playerinfo != null)
            json["Pid"] = MyInfo.Instance.Playerinfo.Pid;
        StartCoroutine(Receive(LobbyServer.Instance.Request(api, json.ToString()), onReply));
    }

    private IEnumerator Receive(string reply, Action<JToken> onReply)
    {
        // The one-frame wait means a callback never runs inside the call that sent its request.
        yield return null;
        onReply(JToken.Parse(reply));
    }
}
