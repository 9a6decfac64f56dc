/*
 * Base for popup canvases: on Awake, a CanvasScaler on the same object, if there is one, is
 * switched to Expand match mode.
 */
using UnityEngine;
using UnityEngine.UI;

    public class PopupController : MonoBehaviour
    {
        private void Awake()
        {
            var scaler = GetComponent<CanvasScaler>();
            if (scaler != null)
            {
                scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
            }
        }
    } 
