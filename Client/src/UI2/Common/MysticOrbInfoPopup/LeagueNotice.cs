/*
 * Shows the player's league grade and a countdown to LobbyModel's league end, both measured on
 * Unity's Time.time clock; the countdown ticks once a second and raises TimeOver when the end is
 * reached.
 */
using System;
using System.Collections;
using Common.Types;
using UI2.Lobby;
using UnityEngine;
using UnityEngine.UI;

namespace UI2.Common.MysticOrbInfoPopup
{
	/// <summary>
	/// The player's league and the time left in it; TimeOver is raised when that time runs out.
	/// </summary>
	public class LeagueNotice : MonoBehaviour
	{
		[SerializeField] private Text _gradeField;
		[SerializeField] private Text _timeField;
		[SerializeField] private GameObject _newMark;

		public event Action TimeOver;

		public void OnShow(ConsumeGrade grade, bool isNew)
		{
			gameObject.SetActive(true);
			_gradeField.text = Localizing.Instance.GetValue("UI.TierLeagueInfo.Grade." + grade);
			_newMark.SetActive(isNew);
			StartCoroutine(CountDown());
		}

		private IEnumerator CountDown()
		{
			while (Time.time < LobbyModel.Instance.TierLeagueEndTime)
			{
				// Shows whole seconds, e.g. 12.6 seconds left shows "13s".
				_timeField.text = Mathf.Abs(LobbyModel.Instance.TierLeagueEndTime - Time.time).ToString("0") + "s";
				yield return new WaitForSeconds(1f);
			}

			_timeField.text = "0s";
			// If the end time has already passed when OnShow runs, the loop never runs and
			// TimeOver is raised at once.
			TimeOver?.Invoke();
		}
	}
}
