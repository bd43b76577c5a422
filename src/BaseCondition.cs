/*
 * Base for pluggable checks: reading IsSatisfy reruns VerifyCondition and caches its latest
 * result.
 */
using UnityEngine;

public abstract class BaseCondition : MonoBehaviour
{

	bool isSatisfy;

	public bool IsSatisfy {
		get {
			isSatisfy = VerifyCondition ();
			return isSatisfy;
		}
	}

	public abstract bool VerifyCondition ();
}
