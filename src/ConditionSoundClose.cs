/*
 * Condition that holds while the SoundManager singleton reports sound turned off.
 */
using UnityEngine;

public class ConditionSoundClose : BaseCondition
{
	public override bool VerifyCondition ()
	{
		return !Singleton<SoundManager>.Instance.SoundOpen;
	}

}
