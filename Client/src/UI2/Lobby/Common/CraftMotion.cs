using System.Collections;
using Common.Types;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI2.Lobby.Common
{
    /// <summary>
    /// The cube-making animation; OnComplet is raised when it has played.
    /// </summary>
    public class MakeCubeMotion : MonoBehaviour
    {
        [SerializeField] private Text _gradeField;
        [SerializeField] private float _playTime = 1.5f;

        public UnityEvent OnComplet = new UnityEvent();

        public IEnumerator Play(ConsumeGrade grade)
        {
            _gradeField.text = Localizing.Instance.GetValue("UI.Cube." + grade);
            gameObject.SetActive(true);
            yield return new WaitForSeconds(_playTime);
            OnComplet.Invoke();
        }

        public void OnHide()
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The craft tab's motion: the elixir spent and the cube being made.
    /// </summary>
    public class CraftMotion : MonoBehaviour
    {
        [SerializeField] private MakeCubeMotion _makeCubeMotion;

        public int ConsumeElixirLevel;

        public MakeCubeMotion MakeCubeMotion
        {
            get { return _makeCubeMotion; }
        }

        public void MakeCube(ConsumeGrade grade)
        {
            StartCoroutine(_makeCubeMotion.Play(grade));
        }
    }

    /// <summary>
    /// The craft tab's make-a-cube button with its price.
    /// </summary>
    public class CraftButton : MonoBehaviour
    {
        [SerializeField] private Text _elixirTextField;
        [SerializeField] private Text _batteryTextField;
        [SerializeField] private Text _title;

        public Text ElixirTextField
        {
            get { return _elixirTextField; }
        }

        public Text BatteryTextField
        {
            get { return _batteryTextField; }
        }

        public Text Title
        {
            get { return _title; }
        }
    }
}
