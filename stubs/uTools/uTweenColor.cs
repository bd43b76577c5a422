// Stands in for uTools.uTweenColor, a colour tween component; only its enabled flag is used.
using UnityEngine;

namespace uTools
{
    public class uTweenColor : MonoBehaviour
    {
    }
}
