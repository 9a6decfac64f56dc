/*
 * Keeps an integer value and maximum and shows their ratio as the fill amount of an Image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace UI2.Common
{
    public class ProgressBar : MonoBehaviour
    {
        [SerializeField] protected Image _progressBar;

        int _max;
        int _value;

        public int Max
        {
            get { return _max; }
        }

        public int Value
        {
            get { return _value; }

        }

        public void SetMax(int max) {
            _max = max;
        }

        public void OnChangeValue(int value) {
            _value = value;
            this.OnSetProgressBar(_progressBar);
        }

        public void OnChangeValue( int value, int max)
        {
            _value = value;
            _max = max;
            OnSetProgressBar(_progressBar);
        }

        /// <summary>
        /// Virtual so subclasses can draw the bar another way; SetMax alone does not redraw, only
        /// the OnChangeValue overloads do.
        /// </summary>
        protected virtual void OnSetProgressBar(Image bar)
        {
            if (bar.type == Image.Type.Filled)
            {
                // Only Filled images change; a value of 3 with a max of 4 gives a fill of 0.75.
                bar.fillAmount = (float) _value / _max;
            }
        }
    }

}
