using System;
using Common.Types;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Common.MysticOrbInfoPopup
{
	/// <summary>
	/// One row of the mystic-orb list: a league grade or an orb level, with the rating where it
	/// starts and a button for its cube.
	/// </summary>
	public class LevelInfoElement : MonoBehaviour
	{
		[SerializeField] private Text   _nameField;
		[SerializeField] private Text   _arenaPointField;
		[SerializeField] private Button _cubeInfoButton;

		private int          _level;
		private ConsumeGrade _grade;

		public event Action<int, int, ConsumeGrade> OnCubeInfoButtonClick;

		public int ArenaPoint
		{
			get;
			private set;
		}

		public float ListSizeY
		{
			get { return GetComponent<RectTransform>().sizeDelta.y; }
		}

		private void Awake()
		{
			_cubeInfoButton.onClick.AddListener(() => OnCubeInfoButtonClick?.Invoke(_level, ArenaPoint, _grade));
		}

		public void OnSetData(ConsumeGrade grade, int arenaPoint, ScrollRect scrollRect)
		{
			_grade = grade;
			ArenaPoint = arenaPoint;
			_nameField.text = Localizing.Instance.GetValue("UI.TierLeagueInfo.Grade." + grade);
			_arenaPointField.text = arenaPoint.ToString();
		}

		public void OnSetData(int level, int arenaPoint, ScrollRect scrollRect)
		{
			_level = level;
			ArenaPoint = arenaPoint;
			_nameField.text = Localizing.Instance.GetValue("UI.CubeInfo.Level") + " " + level;
			_arenaPointField.text = arenaPoint.ToString();
		}
	}
}
