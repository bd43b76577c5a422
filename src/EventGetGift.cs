/*
 * Exposes one call that sets the game controller's GetGift flag to true.
 */
using UnityEngine;

public class EventGetGift : MonoBehaviour
{


    public void SetGetGift()
    {
        Singleton<GameCtrl>.Instance.GetGift = true;

    }
}
