/*
 * Passes a face index straight to the current unit's ShowFace.
 */
using UnityEngine;

public class EventShowFace : MonoBehaviour
{
	public void ShowFace (int index)
	{
		Singleton<GameCtrl>.Instance.curUnit.ShowFace (index);
	}
}
