/*
 * Starts the game in the first scene. Awake loads the static data, forwards the social link
 * popup's open and cancel through EventSystem, and logs in. LoadGameContext either loads the lobby
 * and logs in again, or loads the arena scene chosen by SetArenaContextMainScene and runs the
 * selected mission over its actors. When the mission ends, a success is reported to the lobby
 * server and the lobby returns after _resultTime seconds.
 */
using System;
using System.Collections;
using System.IO;
using Common.StaticInfo;
using DynamicInfo;
using Events;
using Mission;
using Server;
using UnityEngine;
using UnityEngine.SceneManagement;
using Utility;

public enum GameContextType
{
    Lobby,
    SingleArenaGame
}

/// <summary>
/// The start, in the first scene: it loads the static data, logs in, and loads the lobby or an
/// arena, where the tutorial mission runs over the arena's actors.
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{
    [SerializeField] private string _staticDataFolder = "StaticData";
    /// <summary>
    /// Seconds ReturnToLobby waits before reloading the lobby.
    /// </summary>
    [SerializeField] private float _resultTime = 2f;

    private readonly BackButtonController _backButtonController = new BackButtonController();
    private LobbyHandler _lobbyHandler;
    private int _arenaStageId;

    public BackButtonController BackButtonController
    {
        get { return _backButtonController; }
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        StaticInfoManager.Instance.Init(Path.Combine(AppContext.BaseDirectory, _staticDataFolder));
        SocialLinkPopup.Instance.Opened += OnPopupLinkSocial;
        SocialLinkPopup.Instance.Canceled += OnCancelLinkSocialPopup;
        _lobbyHandler = GetComponent<LobbyHandler>();
        _lobbyHandler.Login();
    }

    private void OnDestroy()
    {
        SocialLinkPopup.Instance.Opened -= OnPopupLinkSocial;
        SocialLinkPopup.Instance.Canceled -= OnCancelLinkSocialPopup;
    }

    private void OnPopupLinkSocial()
    {
        EventSystem.Instance.Post(EventAttributeType.OnPopupLinkSocial);
    }

    private void OnCancelLinkSocialPopup()
    {
        EventSystem.Instance.Post(EventAttributeType.OnCancelLinkSocialPopup);
    }

    /// <summary>
    /// Needs to be called before LoadGameContext with an arena type, since the scene name is built
    /// from this id.
    /// </summary>
    public void SetArenaContextMainScene(int stageId)
    {
        _arenaStageId = stageId;
    }

    public void LoadGameContext(GameContextType type)
    {
        if (type == GameContextType.Lobby)
        {
            SceneManager.LoadScene("Lobby");
            _lobbyHandler.Login();
            return;
        }

        // For stage id 3 this loads the scene "Arena_3".
        SceneManager.LoadScene("Arena_" + _arenaStageId);
        var actorContainer = new ActorContainer();
        actorContainer.Actors.AddRange(FindObjectsOfType<ActorBase>());
        var stepController = FindObjectOfType<StepController>();
        stepController.OnEndMission += OnEndArena;
        // The mission is looked up by MyInfo.SelectedMissionId, and OnEndArena receives its
        // outcome when StepController ends it.
        stepController.Run(StaticInfoManager.Instance.MissionInfos[MyInfo.Instance.SelectedMissionId], actorContainer);
    }

    private void OnEndArena(bool isSuccess)
    {
        // Only a won mission is reported to the server; either way the lobby comes back after the
        // delay.
        if (isSuccess)
            _lobbyHandler.CompleteMission(MyInfo.Instance.SelectedMissionId);
        StartCoroutine(ReturnToLobby());
    }

    private IEnumerator ReturnToLobby()
    {
        yield return new WaitForSeconds(_resultTime);
        LoadGameContext(GameContextType.Lobby);
    }
}
