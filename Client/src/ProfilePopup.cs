/*
 * Shows a player's profile popup. OnShow requests the profile through LobbyHandler, and the
 * OnPlayerProfile event then fills the nickname, arena points, league marks, account-level stats
 * and current deck. OnShow must run first, because it registers the instance with EventSystem so
 * the reply is delivered; OnDestroy unregisters it. The deck's slot data is kept so the copy
 * dialog can send it to LobbyHandler under a chosen deck number. Close removes the back-button
 * handler and destroys the object.
 */
using System.Collections.Generic;
using Common.StaticInfo;
using Common.Types;
using Events;
using UI2.Common;
using UI2.Common.MysticOrbInfoPopup;
using UI2.Lobby.Deck;
using UI2.Lobby.Deck.View;
using UI2.Lobby.Models;
using UnityEngine;
using UnityEngine.UI;
using Utility;

public class ProfilePopup : PopupController
{
    [SerializeField] private UIButton _xButton;

    [SerializeField] private Button _blankButton;
    [SerializeField] private Text   _nickName;

    [SerializeField] private Text _oid;

    [SerializeField] private Text _elo;

    [SerializeField] private Text _tier;

    [SerializeField] private Text     _bestElo;
    [SerializeField] private GameObject _leagueMark;
    [SerializeField] private GameObject _seasonLeagueMark;
    [SerializeField] private RawImage _rawImage;

    [SerializeField] private List<Element> elements;

    [SerializeField] private Text _playerLevel;

    [SerializeField] private TooltipElement _hp;
    [SerializeField] private TooltipElement _countrAttack;

    [SerializeField] private UIButton     _copyButton;
    [SerializeField] private CopyMessageBox _copyMessageBox;

    [SerializeField] private List<GameObject> _contents;
    [SerializeField] private GameObject       _container;

    [SerializeField] private GameObject _message;

    private static ProfilePopup _instance;

    private LobbyHandler _lobbyHandler;

    /// <summary>
    /// Maps slot number to element id for the last shown profile; OnCopyDeck sends it again.
    /// </summary>
    private Dictionary<int, int> _slotData;
    
    /// <summary>
    /// Running height of the stacked content sections; OnSetReposition adds to it and then uses it
    /// as the container height.
    /// </summary>
    private float _containerH;

    private void OnDestroy()
    {
        EventSystem.Instance.Unregister(this);
    }

    public static ProfilePopup Instance {
        get {
            // Unity reports a destroyed object as null, so after Close the next access loads and
            // initialises a fresh popup from the bundle.
            if (_instance == null)
            {
                var go = Instantiate(BundleManager.Load<GameObject>("ui2/common:ProfilePopup"));
                _instance = go.GetComponent<ProfilePopup>();
                // OnInit runs once per created instance, so its button listeners are never added
                // twice.
                _instance.OnInit();
            }

            return _instance;
        }
    }

    private void OnInit()
    {
        _xButton.onClick.AddListener(Close);
        if (_blankButton != null)
        {
            _blankButton.onClick.AddListener(Close);
        }

        _copyButton.onClick.AddListener(() => {
            _copyMessageBox.gameObject.SetActive(true);
        });
        _copyMessageBox.OnButtonClick.AddListener(OnCopyDeck);
        // The message object stays hidden until a profile reply arrives without an error.
        _message.gameObject.SetActive(false);
    }
    public void OnShow(string oid)
    {
        EventSystem.Instance.Register(this);
        GameManager.Instance.BackButtonController.OnAddBack(Close);

        _lobbyHandler = FindObjectOfType<LobbyHandler>();
        // long.Parse throws on a non-numeric id before any request is made.
        _lobbyHandler.PlayerProfile(long.Parse(oid));
        _oid.text = NumberObfuscator.Obfuscate(ulong.Parse(oid));
    }
    [Event(EventAttributeType.OnPlayerProfile)]
    public void OnPlayerProfile(OnPlayerProfileParam param)
    {
        // A failed reply closes the popup without filling any field.
        if (param.ProfileModel.ErrorCode != Common.Types.ErrorCode.None)
        {
            Close();
            return;
        }
        
        _message.gameObject.SetActive(true);
        
        var arenaPoint = param.ProfileModel.ArenaPoint;
        _nickName.text = Localizing.Instance.GetValue(param.ProfileModel.Nickname);
        _elo.text      = arenaPoint.ToString();
        _tier.text     = StaticInfoManager.Instance.GetMysticOrbLevel( arenaPoint).ToString();
        
        var prevGrade = StaticInfoManager.Instance.GetTierLeagueGrade(arenaPoint);
        // BRONZE gets no league mark; any other grade loads the prefab named "League_" plus the
        // grade and resets its scale and position under the mark holder.
        if (prevGrade != ConsumeGrade.BRONZE)
        {
            var go = Instantiate(BundleManager.Load<GameObject>("ui2/common:League_"+prevGrade), _leagueMark.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

        }
        var prevBestGrade = StaticInfoManager.Instance.GetTierLeagueGrade(param.ProfileModel.BestElo);
        if (prevBestGrade != ConsumeGrade.BRONZE)
        {
            _bestElo.text = param.ProfileModel.BestElo.ToString();
            var go = Instantiate(BundleManager.Load<GameObject>("ui2/common:League_"+prevBestGrade), _seasonLeagueMark.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        else
        {
            // For a BRONZE best grade, the whole best-score row (the text's parent) is hidden
            // instead.
            _bestElo.transform.parent.gameObject.SetActive(false);
        }
        
        OnSetPlayerInfo(param.ProfileModel.AccountLevel);
        OnSetDeckList(param.ProfileModel.CurrentDeck);
        // Repositioning must run after the other steps, because it only stacks the sections that
        // are active at that moment.
        OnSetReposition();
    }

    private void OnSetReposition()
    {
        // Each active section is placed below the ones before it. For example, active heights of
        // 100 and 200 starting from 0 give y positions 0 and -100 and a container height of 300.
        // Inactive sections take no space.
        for (var i = 0; i < _contents.Count; i++)
        {
            var go = _contents[i];
            if (go.activeSelf)
            {
                var trans = go.transform.localPosition;
                trans.y = 0f - _containerH;
                go.transform.localPosition = trans;
                var rect = go.GetComponent<RectTransform>();
                var size = rect.sizeDelta;

                _containerH += size.y;
            }
        }

        var contRect = _container.GetComponent<RectTransform>();
        var contSize = contRect.sizeDelta;
        contSize.y = _containerH;
        contRect.sizeDelta = contSize;
    }

    private void OnSetDeckList(Net.WWW.Model.ProfileDeckInfo data)
    {
        _slotData = data.SlotData;
        var levelDic = data.LevelData;
        foreach (var info in _slotData)
        {
            var id = info.Value;
            var skillId = 0;
            // Slot keys are 1-based indexes into elements. Slot 1 holds the summoner, which also
            // shows its texture and supplies the summoner skill id.
            var ele = elements[info.Key-1];
            if (info.Key == 1)
            {
                _rawImage.texture  = LoadAllSprite.Instance.GetSummonerTexture("Summoner_" + id);
                _rawImage.gameObject.SetActive(true);
                skillId = DeckModel.Instance.SummonerList.Find(x => x.Id == id).SummonerSkillId;
            }
                
            var model = DeckModel.Instance.ElementList.Find(x => x.Id == id);
            // A summoner's level is read from LevelData under its skill id; every other element's
            // level is read under its own id.
            var elementModel = new ElementModel
            {
                Count   = 0,
                Id        = id,
                Type      = model.Type,
                IsHide   = false,
                IsUsable = true,
                NameStr   = model.NameStr,
                MinimumArena= model.MinimumArena,
                Grade     = model.Grade,
                UseingCost = model.UseingCost,
                Level = model.Type == ElementType.Summoner ? levelDic[skillId] : levelDic[id],
            };
            ele.OnUpdate(elementModel, false , true);
            // Each handler captures its own elementModel and skillId, so a click shows the tooltip
            // for that slot; a summoner opens the skill tooltip for its skill id.
            ele.OnButtonClick += a =>
            {
                if (elementModel.Type == ElementType.Skill)
                {
                    SkillTooltip.Instance.OnShowLevelInfo(elementModel.Id, elementModel.Level);
                }
                else if (elementModel.Type == ElementType.Monster)
                {
                    MonsterTooltip.Instance.OnShowLevelInfo(elementModel.Id, elementModel.Level);
                }
                else if (elementModel.Type == ElementType.Summoner)
                {
                    SkillTooltip.Instance.OnShowLevelInfo(skillId, elementModel.Level);
                }
            };
        }
    }

    private void OnSetPlayerInfo(int level)
    {
        _playerLevel.text = level.ToString();
        // Both stat tables are keyed by 1 and the account level, so the HP and counter-attack
        // values shown come from that level's row.
        var actorTable = StaticInfoManager.Instance.ActorTable.Get(new Common.StaticData.IntegerKeyType(1, level));
        var actionParam = StaticInfoManager.Instance.SummonerActionParamTable.Get(new Common.StaticData.IntegerKeyType(1, level));
        _hp.OnSetData(Localizing.Instance.GetValue("UI.Tooltip.SommonerSkill.SommonerHP"), actorTable.Hp.ToString(),
            string.Empty);
        _countrAttack.OnSetData(Localizing.Instance.GetValue("UI.Tooltip.SommonerSkill.SommonerAction"),
            actionParam.Damage.ToString(), string.Empty);
    }

    private void Close()
    {
        // The null-conditional lets Close run even when no back-button controller exists.
        GameManager.Instance.BackButtonController?.OnRemoveBack(Close);
        Destroy(gameObject);
    }

    private void OnCopyDeck(int deckNo)
    {
        // Sends the profile's slot data as the player's deck with the chosen number.
        _lobbyHandler.UpdatelDeckAll(deckNo, _slotData);
    }

    [Event(EventAttributeType.OnChangeDeckFail)]
    public void OnChangeDeckFail(OnChangeDeckOkParam param)
    {
        Debug.Log("OnChangeDeckFail");
    }

    [Event(EventAttributeType.OnChangeDeckOk)]
    public void OnChangeDeckOk(OnChangeDeckOkParam param)
    {
        Debug.Log("OnChangeDeckOk");
    }
}
