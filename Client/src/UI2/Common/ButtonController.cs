using UnityEngine;
using UnityEngine.Events;

namespace UI2.Common
{
    /// <summary>
    /// Raises OnButtonClick when its object is tapped.
    /// </summary>
    public class ButtonController : MonoBehaviour
    {
        public UnityEvent OnButtonClick = new UnityEvent();
    }
}
