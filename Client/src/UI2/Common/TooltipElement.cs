using UnityEngine;
using UnityEngine.UI;

namespace UI2.Common
{
    /// <summary>
    /// One row of a tooltip: a title, a value and a note.
    /// </summary>
    public class TooltipElement : MonoBehaviour
    {
        [SerializeField] private Text _titleField;
        [SerializeField] private Text _valueField;
        [SerializeField] private Text _descField;

        public void OnSetData(string title, string value, string desc)
        {
            _titleField.text = title;
            _valueField.text = value;
            _descField.text = desc;
        }
    }
}
