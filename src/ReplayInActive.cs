/*
 * At start, hides targetObj once the play panel's replayCount has reached triggerReplayCount.
 */
using UnityEngine;

public class ReplayInActive : MonoBehaviour {
    public int triggerReplayCount;
    public GameObject targetObj;
	void Start () {
        if (null != targetObj)
        {
            if (Singleton<GameCtrl>.Instance.playPanel.replayCount >= triggerReplayCount)
            {
                targetObj.SetActive(false);
            }
        }
	}
}
