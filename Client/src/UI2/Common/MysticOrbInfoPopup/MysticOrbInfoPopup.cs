/*
 * Shows a scrolling list of tier-league grades and orb levels with their arena-point thresholds,
 * then scrolls to the band holding the player's current points. OnShow builds one LevelInfoElement
 * per entry. ResetScrollViewContainerSize stacks the elements and records each one's point band
 * with its y offset, and GetYPos looks up that offset. Closing can trigger the app-rating prompt
 * when the popup was opened for a new league.
 */
using System.Collections.Generic;
using Common;
using Common.StaticData.Actor;
using Common.StaticData.MysticOrbLevelTable;
using Common.StaticData.Ranking;
using Common.StaticInfo;
using Common.Types;
using DG.Tweening;
using UI2.Lobby;
using UI2.Lobby.Battle.View;
using Unity.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Common.MysticOrbInfoPopup
{
	public class MysticOrbInfoPopup : MonoBehaviour
	{
		[SerializeField] private Button _closeButton;
		[SerializeField] private Text   _nameField;
		[SerializeField] private Text   _descField;

		[SerializeField] private LevelInfoElement _element;
		[SerializeField] private GameObject       _content;

		[SerializeField] private List<LevelInfoElement> _elements;

		[SerializeField] private ScrollRect _scrollRect;

		[SerializeField] private MysticOrbInfo _mysticOrbInfo;

		[SerializeField] private LeagueNotice _leagueNotice;

		/// <summary>
		/// Key x is an element's arena point and key y is the previous element's point (the first
		/// element uses its own). The value is the element's top offset in the list.
		/// </summary>
		private Dictionary<Vector2, float> _levelToPositionY;
		private int                        _arenaPoint;
		private Vector3                    _prevScrollPos;
		private bool                       _isInNewLeague;

		private static MysticOrbInfoPopup _instance;

		public static MysticOrbInfoPopup Instance
		{
			get
			{
				if (_instance == null)
				{
					var go = Instantiate(BundleManager.Load<GameObject>("ui2/common:MysticOrbInfoPopup"));
					_instance = go.GetComponent<MysticOrbInfoPopup>();
				}

				return _instance;
			}
		}

		public void OnShow(bool isNew = false, bool isInNewLeague = false)
		{
			_isInNewLeague = isInNewLeague;

			GameManager.Instance.BackButtonController.OnAddBack(Close);
			_arenaPoint = LobbyModel.Instance.ArenaPoint;
			_mysticOrbInfo.OnChangeLevel(_arenaPoint, _arenaPoint);
			_closeButton.onClick.AddListener(Close);
			_element.gameObject.SetActive(false);
			// BRONZE uses the generic arena title and shows no league notice. Other grades show
			// the notice and subscribe OnTimeOverTierLeague to its timeout.
			var grade = StaticInfoManager.Instance.GetTierLeagueGrade(_arenaPoint);
			if (grade == ConsumeGrade.BRONZE)
			{
				_nameField.text = Localizing.Instance.GetValue("UI.ArenaInfoWindow.Title");
			}
			else
			{
				_nameField.text = Localizing.Instance.GetValue("UI.TierLeagueInfo.Grade."+ grade);
				_leagueNotice.TimeOver += OnTimeOverTierLeague;
				_leagueNotice.OnShow(grade,isInNewLeague);
			}
			
			_elements = new List<LevelInfoElement>();
			_levelToPositionY = new Dictionary<Vector2, float>();
			var tierInfo = StaticInfoManager.Instance.GetTierLeagueInfo();
			var tierGrades = tierInfo.Grades;
			// Grades are added from the last index down, then orb levels from the last index down
			// to 1; index 0 of EloInfos gets no row.
			for (var i = tierGrades.Count - 1; i >= 0; i--)
			{
				var tierGrade = tierGrades[i];
				var go = Instantiate(_element.gameObject, _content.transform, false);
				var element = go.GetComponent<LevelInfoElement>();
				element.OnCubeInfoButtonClick += OnCubeInfoButtonClick;
				element.OnSetData(tierGrade.Grade, tierGrade.Elo, _scrollRect);
				go.SetActive(true);
				_elements.Add(element);
			}
			
			var list = StaticInfoManager.Instance.EloInfos.items;
			for (var i = list.Count - 1; i > 0; i--)
			{
				var data = list[i];
				var go = Instantiate(_element.gameObject, _content.transform, false);
				var element = go.GetComponent<LevelInfoElement>();
				element.OnCubeInfoButtonClick += OnCubeInfoButtonClick;
				element.OnSetData(data.Level, data.Elo, _scrollRect);
				go.SetActive(true);
				_elements.Add(element);
			}
			ResetScrollViewContainerSize();
		}

		private void OnCubeInfoButtonClick(int level, int arenaPoint, ConsumeGrade grade)
		{
			CubeInfoPopup.Instance.OnShow(level, arenaPoint, grade);
		}

		private void ResetScrollViewContainerSize()
		{
			var height = 0f;
			for (var i = 0; i < _elements.Count; i++)
			{
				var element = _elements[i];
				var before = 0;
				if (i == 0)
				{
					before = element.ArenaPoint;
				}
				else
				{
					before = _elements[i - 1].ArenaPoint;
				}

				// Dictionary.Add throws if two elements produce the same point pair.
				_levelToPositionY.Add(new Vector2(element.ArenaPoint, before), height);
				height += Mathf.Abs(element.ListSizeY);
			}

			var contentRect = _content.GetComponent<RectTransform>();
			contentRect.sizeDelta = new Vector2(contentRect.sizeDelta.x, height);

			var pos = Vector3.zero;
			for (var i = 0; i < _elements.Count; i++)
			{
				var element = _elements[i];
				element.gameObject.transform.localPosition = pos;
				element.gameObject.transform.localScale    = Vector3.one;
				// Each element sits below the previous one by the absolute value of its ListSizeY,
				// matching the offsets recorded above.
				pos                                        = new Vector3(0, pos.y - Mathf.Abs(element.ListSizeY), 0);
			}
			if (_arenaPoint == 0)
			{
				// A point value of 0 is looked up as 1.
				_arenaPoint = 1;
			}
			_content.transform.localPosition = Vector3.zero;
			var arenaYPos                    = GetYPos(_arenaPoint);
			var position                     = new Vector3(0f, arenaYPos, 0f);
			var sequence                     = DOTween.Sequence();
			sequence.SetDelay(0.3f);
			// After a 0.3 s delay, the content moves over 0.5 s to the looked-up offset, shifting
			// the list up by that element's top offset.
			sequence.Append(_content.transform.DOLocalMove(position, 0.5f).SetEase(Ease.OutCubic));
		}


		private float GetYPos(int arenaPoint)
		{
			foreach (var point in _levelToPositionY)
			{
				// The first entry matches any point at or above its own. Later entries match from
				// their own point up to, but not including, the previous element's point. For
				// example, with rows at 3000, 2500 and 2000 and heights of 100 each, 2700 falls in
				// (2500, 3000) and returns 100. If nothing matches, the offset is 0.
				if (point.Key.x != point.Key.y)
				{
					if (arenaPoint >= point.Key.x && arenaPoint < point.Key.y)
					{
						return point.Value;
					}
				}
				else
				{
					if (arenaPoint >= point.Key.x)
					{
						return point.Value;
					}
				}
			}

			return 0f;
		}

		public void Close()
		{
			// Only a popup opened for a new league reports the orb level to RateAppManager and may
			// start its rating popup.
			if (_isInNewLeague)
			{
				RateAppManager.OnBestMysticOrbLevelUp( LobbyModel.Instance.MysticOrbLevel);
				if (RateAppManager.NeedShowPopup)
				{
					CoroutineManager.StartCoroutine(RateAppManager.ShowPopup());
				}       				
			}

			GameManager.Instance.BackButtonController.OnRemoveBack(Close);
			Destroy(gameObject);
		}

		private void OnTimeOverTierLeague()
		{
			var point = LobbyModel.Instance.ArenaPoint;
			// On timeout, the popup closes only if the player's points still reach the Elo of
			// Grades[0].
			if (point >= StaticInfoManager.Instance.GetTierLeagueInfo().Grades[0].Elo)
			{
				LobbyModel.Instance.OnCheckTierLeagueEndTime();
				Close();
			}
		}
	}
}
