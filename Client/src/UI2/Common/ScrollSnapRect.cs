using UnityEngine;

namespace UI2.Common
{
    /// <summary>
    /// A scroll view that snaps to its pages.
    /// </summary>
    public class ScrollSnapRect : MonoBehaviour
    {
    }
}
