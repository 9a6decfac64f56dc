/*
 * Runs the lobby tutorial as a step index saved in the "LobbyTutorial" player pref. The steps
 * cover terms agreement, the hand-off to tutorial arenas, a craft demo, a monster upgrade,
 * starting a battle and choosing a nickname. OnInitPlayerInfo loads the index and squares it with
 * the cleared tutorial arenas, then OnSetStep shows the pointing hand, message and button state
 * for the current step. Progress is always OnAddLobbyTutorialIndex followed by another OnSetStep,
 * set off by BottomMenu changes, button listeners or event-system handlers. Once the index reaches
 * EndTutoial, normal mode selection comes back and the tutorial objects destroy themselves.
 */
using Common.Types;
using Common.StaticInfo;
using DynamicInfo;
using Events;
using System;
using System.Collections;
using System.Collections.Generic;
using UI2.Common;
using UI2.Lobby.Battle;
using UI2.Lobby.Common;
using UI2.Lobby.Deck.View;
using UI2.Tutorial;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utility;
using Net.WWW.Model;

public class LobbyTutorialMessage : MonoBehaviour
{
    /// <summary>
    /// Values are cast to and from _lobbyTutorialIndex and persisted as ints, so member order is
    /// the tutorial order and the stored meaning; AgreeTerms is 0 and EndTutoial is 7.
    /// </summary>
    public enum Step
    {
        AgreeTerms,
        TutorialArena1,
        MoveToMenuCraft1,
        MoveToMenuDeck1,
        MoveToMenuBattle1,
        ChangeNickName,
        Complete,
        EndTutoial,
        UnKnown
    }

    #region Inspector

    [SerializeField]
    private GameObject _background;

    [SerializeField]
    private GameObject _messageHand;

    [SerializeField]
    private Text _messageHandTextField;

    [SerializeField]
    private GameObject _hand;

    [SerializeField]
    private TutorialNavi _navi;

    [SerializeField]
    private BottomMenu _bottomMenu;

    [SerializeField]
    private Button _craftButton;

    [SerializeField]
    private GameObject _craftLock;

    [SerializeField]
    private Button _startButton;

    [SerializeField]
    private ScrollSnapRect _modeSelect;

    [SerializeField]
    private GameObject _tutorialMode;

    [SerializeField]
    private List<Element> _deckMonsterElement;

    [SerializeField]
    private Select _deckSelect;

    [SerializeField]
    private CraftMotion _craftMotion;

    #endregion Inspector

    #region Member Variable

    /// <summary>
    /// Stays -1 until OnInitPlayerInfo loads it; -1 matches no step, so an earlier OnSetStep only
    /// sets the navi and greys out the start button.
    /// </summary>
    private int _lobbyTutorialIndex = -1;

    private int upgradeMonsterId;

    private GameObject _deckElementSelect;

    private GameObject _deckSelectLevelUp;
    /// <summary>
    /// Last menu reported by BottomMenu; the steps use it to pick between the message hand on a
    /// bottom button and the hand inside the open menu.
    /// </summary>
    private BottomMenu.SceneName _currentSceneName;

    private InputMessageBox _nickNameMessageBox;

    /// <summary>
    /// Clone of _craftButton, built once during the craft step and reused by later calls and by
    /// OnOpenCube and OnShowOpenCube.
    /// </summary>
    private Button _craftButtonTutorialButton;
    private LobbyHandler _lobbyHandler;

    /// <summary>
    /// Set by OnPopupLinkSocial; OnFinishWait reads it after its delay to cancel loading the arena
    /// scene.
    /// </summary>
    private bool _suspendGoToArenaScene;

    // 약관 동의가 필요한 나라
    private String[] agreeTermCountries = new String[] { "KR", "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU", "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE", "GB" };

    /// <summary>
    /// Holds the agreement popup made for the AgreeTerms step; its OnAgree listener advances the
    /// tutorial.
    /// </summary>
    private GameObject _agreeTermsPopup;
    #endregion
    #region MonoBehaviour

    /// <summary>
    /// Registering with EventSystem is what routes the [Event]-tagged handlers below to this
    /// object; OnDestroy undoes both subscriptions.
    /// </summary>
    private void Awake()
    {
        CanvasScaler uiScaler = GetComponent<CanvasScaler>();
        if (uiScaler != null)
        {
            uiScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
        }
        // Every bottom-menu change re-renders the current step through OnChangeMenu.
        _bottomMenu.OnChangeMenu.AddListener(OnChangeMenu);
        _lobbyHandler = FindObjectOfType<LobbyHandler>();
        EventSystem.Instance.Register(this);
    }

    /// <summary>
    /// Must mirror Awake so that a destroyed tutorial, after OnEndTutorial, receives no more menu
    /// or system events.
    /// </summary>
    public void OnDestroy()
    {
        _bottomMenu.OnChangeMenu.RemoveListener(OnChangeMenu);
        EventSystem.Instance.Unregister(this);
    }

    #endregion MonoBehaviour

    /// <summary>
    /// Records the scene before rendering, because the step branches read _currentSceneName.
    /// </summary>
    private void OnChangeMenu(BottomMenu.SceneName sceneName)
    {
        _currentSceneName = sceneName;
        OnSetStep();
    }

    /// <summary>
    /// Renders the current step. Steps that need no user action advance the index and call this
    /// method again, so one call can pass through several steps. Examples: AgreeTerms with an
    /// unlisted country, ChangeNickName with a real nickname, Complete, TutorialArena1 after arena
    /// 2, and the battle step after arena 3. The chain ends at EndTutoial, which destroys the
    /// object.
    /// </summary>
    private void OnSetStep()
    {
        // Until the tutorial ends, every pass forces tutorial mode on and hides the normal mode
        // selector.
        _tutorialMode.SetActive(true);
        _modeSelect.gameObject.SetActive(false);

        Step step = (Step)_lobbyTutorialIndex;
        // The >= also catches UnKnown and any larger stored value, so any index past the last real
        // step ends the tutorial.
        if (step >= Step.EndTutoial)
        {
            OnEndTutorial();
            return;
        }

        // The navi appears only on the Battle menu while exactly arena 2 is the last cleared
        // tutorial arena.
        if (_currentSceneName == BottomMenu.SceneName.Battle && MyInfo.Instance.LastClearedTutorialArena == 2)
        {
            _navi.OnShow(MyInfo.Instance.LastClearedTutorialArena);
        }
        else
        {
            _navi.OnHide();
        }

        if (step == Step.MoveToMenuCraft1)
        {
            _craftLock.gameObject.SetActive(false);
            if (_craftButtonTutorialButton == null)
            {
                // The clone is made only once because OnSetStep runs on every menu change. It
                // replaces the real craft button, which is hidden below, and clicks on it go to
                // RequestCraft.
                _craftButtonTutorialButton = Instantiate(_craftButton, _craftButton.gameObject.transform.parent).GetComponent<Button>();
                _craftButtonTutorialButton.onClick.AddListener(RequestCraft);
                _craftButtonTutorialButton.gameObject.SetActive(true);
                var cubeInfo = StaticInfoManager.Instance.CubeUIInfos[ConsumeGrade.Normal];
                var craftButton = _craftButtonTutorialButton.GetComponent<CraftButton>();
                craftButton.ElixirTextField.text = "" + 0;
                craftButton.BatteryTextField.text = "1"; // 튜토리얼에서 1개만 줌.
                craftButton.Title.text = cubeInfo.Name.GetValue();

                Image background = _craftButtonTutorialButton.gameObject.transform.Find("Background").GetComponent<Image>();
                background.color = new Color32(255, 255, 255, 255);
                _craftLock.transform.SetAsLastSibling();
            }

            // The message hand sits on the Craft bottom button only while another menu is open;
            // inside Craft the hand sits 120 units to the right of the clone instead.
            _messageHand.transform.SetParent(_bottomMenu.Buttons[(int)BottomMenu.SceneName.Craft].transform);
            _messageHand.gameObject.SetActive(!(BottomMenu.SceneName.Craft == _currentSceneName));
            _messageHand.transform.localPosition = Vector3.zero;
            _messageHandTextField.text = Localizing.Instance.GetValue("UI.Lobby.CraftTutorial");

            // The real button is hidden on every pass so that only the clone, which routes to
            // RequestCraft, can be clicked.
            _craftButton.gameObject.SetActive(false);
            _hand.SetActive(BottomMenu.SceneName.Craft == _currentSceneName);
            _hand.transform.SetParent(_craftButtonTutorialButton.transform);
            _hand.transform.localPosition = new Vector3(120, 0, 0);
        }

        // Deck step: point to the Deck menu, then to the first upgradable monster inside it.
        if (step == Step.MoveToMenuDeck1)
        {
            _messageHand.transform.SetParent(_bottomMenu.Buttons[(int)BottomMenu.SceneName.Deck].transform);
            _messageHand.gameObject.SetActive(!(BottomMenu.SceneName.Deck == _currentSceneName));
            _messageHand.transform.localPosition = Vector3.zero;
            _messageHandTextField.text = Localizing.Instance.GetValue("UI.Lobby.UpgradeTutorial");

            _hand.SetActive(BottomMenu.SceneName.Deck == _currentSceneName);
            if (_currentSceneName == BottomMenu.SceneName.Deck)
            {
                // With no upgradable element the method logs and returns at once, so the
                // start-button and later step blocks are skipped on this pass.
                var element = _deckMonsterElement.Find(x => x.IsUpgradable == true);
                if (element == null)
                {
                    Debug.LogError("Upgradable monster element not found!");
                    return;
                }

                // Parenting to the element makes the offset (35, -95) relative to it. Moving to
                // the parent afterward keeps that world position, because SetParent keeps world
                // position by default.
                _hand.transform.SetParent(element.gameObject.transform);
                _hand.transform.localPosition = new Vector3(35, -95.0f, 0);

                _hand.transform.SetParent(element.gameObject.transform.parent.gameObject.transform);
                var button = element.GetComponent<ButtonController>();
                // Removing before adding keeps repeated OnSetStep calls from stacking OnSelectShow
                // on the same button.
                button.OnButtonClick.RemoveListener(OnSelectShow);
                button.OnButtonClick.AddListener(OnSelectShow);
            }
        }

        // Battle step: the hand marks the start button inside Battle, or the Battle bottom button
        // from any other menu.
        if (step == Step.MoveToMenuBattle1)
        {
            _hand.transform.SetParent(gameObject.transform);
            _hand.SetActive(true);
            if (_currentSceneName == BottomMenu.SceneName.Battle)
            {
                _hand.transform.localPosition = _startButton.gameObject.transform.localPosition;
            }
            else
            {
                _hand.transform.SetParent(_bottomMenu.Buttons[(int)BottomMenu.SceneName.Battle].transform);
                _hand.transform.localPosition = Vector3.zero;
            }
        }

        // Only the battle step enables the start button with the battle sprite; every other step
        // disables it and shows the grey start sprite.
        if (step == Step.MoveToMenuBattle1)
        {
            // With arena 3 already cleared, the battle step is skipped straight to ChangeNickName.
            if (step == Step.MoveToMenuBattle1 && MyInfo.Instance.LastClearedTutorialArena == 3)
            {
                this.OnAddLobbyTutorialIndex();
                this.OnSetStep();
                return;
            }

            _startButton.enabled = true;
            _startButton.GetComponent<Image>().sprite = LoadAllSprite.Instance.GetLobbyUIAtlas("LobbyAtlas_text_battle");
        }
        else if (step != Step.EndTutoial)
        {
            _startButton.enabled = false;
            _startButton.GetComponent<Image>().sprite = LoadAllSprite.Instance.GetLobbyUIAtlas("LobbyAtlas_btn_start_gray");
        }

        // While the nickname is still the placeholder key, an input box limited to 15 characters
        // opens. The step advances only when the OnChangeNickName event reports OK.
        if (step == Step.ChangeNickName)
        {
            if (MyInfo.Instance.Playerinfo.Nickname.Equals("UI.NickName.Unknown"))
            {
                _nickNameMessageBox = InputMessageBox.Instance;
                _nickNameMessageBox.AddButton(Localizing.Instance.MessageBox_OK.GetValue(), () => { OnChangeNickName(); }, true);
                _nickNameMessageBox.SetCharCount(15);
                _nickNameMessageBox.Open(Localizing.Instance.MessageBox_Input_NickName.GetValue(), string.Empty);
            }
            else
            {
                OnAddLobbyTutorialIndex();
                OnSetStep();
            }
        }

        // The popup is loaded from a bundle only for players whose stored country is in
        // agreeTermCountries; everyone else moves on at once.
        if (step == Step.AgreeTerms)
        {
            // 서버에 저장된 국가 정보가 없으면 넘긴다. 국가 정보가 있고 약관 동의가 필요한 나라
            if (MyInfo.Instance.Playerinfo == null || Array.IndexOf(agreeTermCountries, MyInfo.Instance.Playerinfo.Country) == -1)
            {
                OnAddLobbyTutorialIndex();
                OnSetStep();
            }
            else
            {
                _agreeTermsPopup = Instantiate(BundleManager.Load<GameObject>("ui2/common:AgreeMessageBox"));
                _agreeTermsPopup.GetComponent<AgreeMessageBox>().OnAgree.AddListener(() =>
                {
                    this.OnAddLobbyTutorialIndex();
                    this.OnSetStep();
                });
            }
        }

        // Reports mission 53, makes PVP the saved stage mode and advances to EndTutoial, which the
        // recursive call then ends.
        if (step == Step.Complete)
        {
            LobbyHandler lobbyHandler = FindObjectOfType<LobbyHandler>();
            lobbyHandler.CompleteMission(53);
            PlayerPrefsManager.Instance.Set<BattleView.StageMode>("StageMode", BattleView.StageMode.PVP);
            OnAddLobbyTutorialIndex();
            OnSetStep();
        }

        // After arena 2 this step is skipped. Otherwise a blank overlay is made and OnFinishWait
        // decides when to load the next tutorial arena.
        if (step == Step.TutorialArena1)
        {
            if (MyInfo.Instance.LastClearedTutorialArena == 2)
            {
                this.OnAddLobbyTutorialIndex();
                this.OnSetStep();
                return;
            }

            UnityEngine.Object.Instantiate(BundleManager.Load<GameObject>("ui2/common:Blank"));
            StartCoroutine(OnFinishWait());
        }
    }

    /// <summary>
    /// Restores the normal battle button and mode selection, then destroys the tutorial objects;
    /// OnDestroy then drops this object's subscriptions.
    /// </summary>
    void OnEndTutorial()
    {
        _startButton.enabled = true;
        _startButton.GetComponent<Image>().sprite = LoadAllSprite.Instance.GetLobbyUIAtlas("LobbyAtlas_text_battle");
        _modeSelect.gameObject.SetActive(true);
        Destroy(_tutorialMode);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Runs after the upgradable monster is clicked. It moves the hand over the Select panel's
    /// upgrade button with the same parent-then-reparent trick, and hooks that panel's upgrade and
    /// close events.
    /// </summary>
    private void OnSelectShow()
    {
        _hand.transform.SetParent(_deckSelect.UpgradeButton.gameObject.transform);
        _hand.transform.localPosition = Vector3.zero;
        _hand.transform.SetParent(gameObject.transform);
        _deckSelect.UpgradeButton.onClick.AddListener(OnSelectUpgradeButton);
        _deckSelect.Close.AddListener(OnSelectClose);
    }

    /// <summary>
    /// The hand goes to 435 units below the tooltip's centre and is rescaled to 1, since the
    /// tooltip's scale would otherwise apply.
    /// </summary>
    private void OnSelectUpgradeButton()
    {
        _hand.transform.SetParent(MonsterTooltip.Instance.gameObject.transform);
        _hand.transform.localPosition = new Vector3(0, -435, 0);
        _hand.transform.localScale = Vector3.one;
        _hand.SetActive(true);
    }

    /// <summary>
    /// Unhooks both listeners added in OnSelectShow, so that reopening the panel does not add
    /// duplicates, then re-renders the step.
    /// </summary>
    private void OnSelectClose()
    {
        _deckSelect.UpgradeButton.onClick.RemoveListener(OnSelectUpgradeButton);
        _deckSelect.Close.RemoveListener(OnSelectClose);
        this.OnSetStep();
    }

    /// <summary>
    /// Click handler of the clone; only during the craft step does it report mission 51 and hide
    /// the clone. The step itself advances later, in OnOpenCube.
    /// </summary>
    private void RequestCraft() // 트리거
    {
        LobbyHandler lobbyHandler = FindObjectOfType<LobbyHandler>();
        if (_lobbyTutorialIndex == (int)Step.MoveToMenuCraft1)
        {
            lobbyHandler.CompleteMission(51);
            _craftButtonTutorialButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// On first run the key is created with AgreeTerms (0), so a new player starts at the terms
    /// step.
    /// </summary>
    private int GetLobbyTutorialIndex()
    {
        if (!PlayerPrefsManager.Instance.Contains("LobbyTutorial"))
        {
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", (int)Step.AgreeTerms);
        }

        return PlayerPrefsManager.Instance.Get<int>("LobbyTutorial", (int)Step.AgreeTerms);
    }

    /// <summary>
    /// Persists right after incrementing, so a restart resumes at the step after the last one
    /// reached.
    /// </summary>
    private void OnAddLobbyTutorialIndex()
    {
        _lobbyTutorialIndex++;
        PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", _lobbyTutorialIndex);
    }

    #region Event Handler

    [Event(EventAttributeType.OnPopupLinkSocial)]
    public void OnPopupLinkSocial(EventParamType param)
    {
        this._suspendGoToArenaScene = true;
    }

    /// <summary>
    /// When no terms are needed it waits 3 seconds and gives up if a social-link popup opened in
    /// the meantime; players from listed countries go on at once.
    /// </summary>
    private IEnumerator OnFinishWait()
    {
        if (MyInfo.Instance.Playerinfo == null || Array.IndexOf(agreeTermCountries, MyInfo.Instance.Playerinfo.Country) == -1)
        {
            yield return new WaitForSeconds(3f);
            if (_suspendGoToArenaScene == true)
            {
                Debug.Log("Stop! Poped up messageBox.");
                yield break;
            }
        }
        GotoNextTutorialScene();
    }

    /// <summary>
    /// Entry point of the tutorial: it resets the match type on reaching the lobby and loads the
    /// stored step.
    /// </summary>
    [Event(EventAttributeType.OnInitPlayerInfo)]
    public void OnInitPlayerInfo(OnInitPlayerInfoParam param)
    {
        MyInfo.Instance.MatchType = ArenaMatchType.UNKNOWN; // 로비로 이동했을 때, 매치 타입 초기화
        _lobbyTutorialIndex = this.GetLobbyTutorialIndex();

        // Arena 3 cleared from the battle step on still leaves the nickname and complete steps to run.
        if (MyInfo.Instance.LastClearedTutorialArena > 3 || (MyInfo.Instance.LastClearedTutorialArena == 3 && _lobbyTutorialIndex < (int)Step.MoveToMenuBattle1)) // 튜토리얼 아레나 3까지 클리어 했다면
        {
            // 튜토리얼 완료임. 혹시 몰라 조건 체크.
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorial", (int)Step.EndTutoial);
            // OnSetStep below then goes straight to OnEndTutorial.
            _lobbyTutorialIndex = (int)Step.EndTutoial;
        }

        // Example: arena 3 cleared with stored index 2 (MoveToMenuDeck1) is forced to 7 above.
        // With stored index 4 it is kept, and OnSetStep moves on to ChangeNickName.
        var step = (Step)_lobbyTutorialIndex;
        // A fresh start writes version marker 1, which later logins check for.
        if (step == Step.AgreeTerms)
        {
            PlayerPrefsManager.Instance.Set<int>("LobbyTutorialVersion", 1);
            this.OnSetStep();
        }
        else
        {
            // Stored progress without a version marker: a placeholder nickname gets a black
            // full-screen message whose OK and close buttons both quit the app; otherwise the
            // marker is written and the tutorial is marked finished.
            if (!PlayerPrefsManager.Instance.Contains("LobbyTutorialVersion"))
            {
                if (param.LoginInfo.PlayerInfo.Nickname == "UI.NickName.Unknown")
                {
                    MessageBox messageBox = MessageBox.Instance;
                    messageBox.transform.Find("Background").GetComponent<Image>().color = new Color32(0, 0, 0, 255);
                    messageBox.AddButton(Localizing.Instance.GetValue("UI.MessageBox.OK"), () =>
                    {
                        Application.Quit();
                    }, UIButton.ColorType.Blue);
                    messageBox.CloseButton.onClick.AddListener(() =>
                    {
                        Application.Quit();
                    });
                    messageBox.Open(string.Empty, Localizing.Instance.GetValue("UI.RunErrors.ResetTutorial"));
                    return;
                }
                else
                {
                    PlayerPrefsManager.Instance.Set<int>("LobbyTutorialVersion", 1);
                    // This writes the same "LobbyTutorial" key that GetLobbyTutorialIndex reads as
                    // an int; _lobbyTutorialIndex was already read above, so it is set to match.
                    PlayerPrefsManager.Instance.Set<Step>("LobbyTutorial", Step.EndTutoial);
                    _lobbyTutorialIndex = (int)Step.EndTutoial;
                }
            }

            this.OnSetStep();
        }
    }

    /// <summary>
    /// Sends the typed name to the server through LobbyHandler; the outcome comes back in the
    /// OnChangeNickName event overload below.
    /// </summary>
    private void OnChangeNickName()
    {
        var nickname = this._nickNameMessageBox.InputString;
        LobbyHandler lobbyHandler = GameObject.FindObjectOfType<LobbyHandler>();
        lobbyHandler.ChangeNickname(nickname);
    }

    /// <summary>
    /// Only an OK result closes the input box and advances. Both error branches show the same
    /// wrong-nickname message, and only the second also logs the server's error text.
    /// </summary>
    [Event(EventAttributeType.OnChangeNickName)]
    public void OnChangeNickName(OnChangeNickNameParam param)
    {
        if (param.Result.ErrorCode == Common.Types.LobbyErrors.OK)
        {
            this._nickNameMessageBox.Close();
            this.OnAddLobbyTutorialIndex();
            this.OnSetStep();
        }
        else
        {
            if (param.Result.ErrorCode == Common.Types.LobbyErrors.InvalidNickname)
            {
                MessageBox messageBox = MessageBox.Instance;
                messageBox.AddButton(Localizing.Instance.MessageBox_OK.GetValue(), null, UIButton.ColorType.Blue);
                messageBox.Open(string.Empty, Localizing.Instance.GetValue("UI.NickNameSetting.Error.WrongNickName"));
            }
            else
            {
                MessageBox messageBox = MessageBox.Instance;
                messageBox.AddButton(Localizing.Instance.MessageBox_OK.GetValue(), null, UIButton.ColorType.Blue);
                messageBox.Open(string.Empty, Localizing.Instance.GetValue("UI.NickNameSetting.Error.WrongNickName"));
                Debug.Log(string.Format("ErrorText : {0}", param.Result.ErrorText));
            }
        }
    }

    /// <summary>
    /// Brings the hand back under this object at unit scale, undoing OnSelectUpgradeButton, and
    /// re-renders the current step.
    /// </summary>
    [Event(EventAttributeType.OnCloseMonsterTooltip)]
    public void OnCloseMonsterTooltip(EventParamType param)
    {
        _hand.transform.SetParent(gameObject.transform);
        _hand.transform.localScale = Vector3.one;
        OnSetStep();
    }

    /// <summary>
    /// A level-up counts only in the deck step, where it advances to MoveToMenuBattle1.
    /// </summary>
    [Event(EventAttributeType.OnMonsterLevelUp)]
    public void OnMonsterLevelUp(OnMonsterLevelUpParam param)
    {
        if (_lobbyTutorialIndex == (int)Step.MoveToMenuDeck1)
        {
            _hand.transform.SetParent(gameObject.transform);
            _hand.transform.localScale = Vector3.one;
            OnAddLobbyTutorialIndex();
            OnSetStep();
        }
    }

    /// <summary>
    /// A successful cube open during the craft step plays the craft animation at elixir level 1.
    /// RemoveAllListeners leaves OnShowOpenCube as the only completion callback. The index advances
    /// now, but rendering waits until the animation ends.
    /// </summary>
    [Event(EventAttributeType.OnOpenCube)]
    public void OnOpenCube(OnOpenCubeParam param)
    {
        if (param.Errors == NetworkCommon.ErrorCode.Ok && _lobbyTutorialIndex == (int)Step.MoveToMenuCraft1)
        {
            _craftButtonTutorialButton.gameObject.SetActive(false);
            _hand.gameObject.SetActive(false);
            _craftMotion.ConsumeElixirLevel = 1;
            _craftMotion.MakeCubeMotion.OnComplet.RemoveAllListeners();
            _craftMotion.MakeCubeMotion.OnComplet.AddListener(() =>
            {
                OnShowOpenCube(param.Grade, param.RewardList, param.DisplayId);
            });

            _craftMotion.MakeCube(param.Grade);
            OnAddLobbyTutorialIndex();
        }
    }
    [Event(EventAttributeType.OnCancelLinkSocialPopup)]
    public void OnCancelLinkSocialPopup(EventParamType param)
    {
        // 약관 동의 후, social 팝업이 나타났으면, 그 팝업이 닫히는 타이밍에 넘긴다.

        // 서버에 저장된 국가 정보가 없으면 넘긴다. 국가 정보가 있고 약관 동의가 필요한 나라
        if (MyInfo.Instance.Playerinfo == null || Array.IndexOf(agreeTermCountries, MyInfo.Instance.Playerinfo.Country) == -1)
        {
            // GotoNextTutorialScene does nothing once arena 2 is cleared, so this only matters
            // before that.
            this.GotoNextTutorialScene();
        }
    }

    #endregion Event Handler

    private void GotoNextTutorialScene()
    {
        // Example: LastClearedTutorialArena 0 selects mission 1, and 1 selects mission 2; a
        // single-player arena context is then loaded.
        if (MyInfo.Instance.LastClearedTutorialArena < 2)
        {
            MyInfo.Instance.SelectedMissionId = MyInfo.Instance.LastClearedTutorialArena + 1;
            MyInfo.Instance.MatchType = ArenaMatchType.HENIR_SINGLE;
            GameManager.Instance.SetArenaContextMainScene(StageSelector.GetStageIdInTutorial());
            GameManager.Instance.LoadGameContext(GameContextType.SingleArenaGame);
        }
    }

    // 큐브 오픈하는 연출 전에 팝업 띄우기
    private void OnShowOpenCube(ConsumeGrade grade, List<MonsterCapsuleModel> RewardList, int displayId)
    {
        // Renders the new deck step first, then hides the cube animation, locks crafting again and
        // shows the clone once more before the reward popup opens.
        OnSetStep();
        _craftMotion.MakeCubeMotion.OnHide();
        _craftLock.SetActive(true);
        _craftButtonTutorialButton.gameObject.SetActive(true);

        // The description falls back to an empty string when displayId has no entry in
        // CubeDisplayInfos.
        var description = StaticInfoManager.Instance.CubeDisplayInfos.Exist(displayId) ? StaticInfoManager.Instance.CubeDisplayInfos[displayId].Description.GetValue() : string.Empty;
        var openCubePopup = CubeOpenPopup.Instance;
        openCubePopup.OnSetData(grade, RewardList, description);
        // Closing the reward popup hands control back to LobbyHandler through
        // _OnCubeOpenPopupClosed.
        openCubePopup.Close.AddListener(() =>
        {
            _lobbyHandler._OnCubeOpenPopupClosed();
        });
    }
}
