/*
 * Forwards an integer hand value unchanged to GameCtrl's ShowUnitHand.
 */
using UnityEngine;

public class EventShowHand : MonoBehaviour
{
    public void ShowHand(int hand)
    {
        Singleton<GameCtrl>.Instance.ShowUnitHand(hand);
    }
}
