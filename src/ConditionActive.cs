/*
 * Condition that holds while targetObj's own active flag is on, regardless of its parents.
 */
using UnityEngine;

public class ConditionActive : BaseCondition
{
	public GameObject targetObj;

	public override bool VerifyCondition ()
	{
		return targetObj.activeSelf;
	}
}
