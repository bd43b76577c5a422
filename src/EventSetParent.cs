/*
 * Reparents a given transform under parentTsf or detaches it to the scene root. The parameterless
 * overloads, or a null argument, act on the current unit instead.
 */
using UnityEngine;

public class EventSetParent : MonoBehaviour
{
	public Transform parentTsf;

	public void SetParent (Transform targetTsf)
	{
		if (targetTsf != null) {
			targetTsf.SetParent (parentTsf);
		} else {
			Singleton<GameCtrl>.Instance.curUnit.transform.SetParent (parentTsf);
		}
	}

	public void SetParent ()
	{
		SetParent (null);
	}

	public void SetParentNull (Transform targetTsf)
	{
		if (targetTsf != null) {
			targetTsf.parent = null;
		} else {
			Singleton<GameCtrl>.Instance.curUnit.transform.parent = null;
		}
	}

	public void SetParentNull ()
	{
		SetParentNull (null);
	}

}
