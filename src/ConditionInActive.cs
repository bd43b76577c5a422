/*
 * Condition that holds while targetObj's own active flag is off.
 */
using UnityEngine;

public class ConditionInActive : BaseCondition
{
	public GameObject targetObj;

	public override bool VerifyCondition ()
	{
		return !targetObj.activeSelf;
	}
}
