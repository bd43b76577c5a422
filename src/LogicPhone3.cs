/*
 * Shows four text objects one at a time: Start shows text3, and each NextStep hides all four and
 * then shows the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogicPhone3 : MonoBehaviour
{
	public GameObject text3;
	public GameObject text4;
	public GameObject text5;
	public GameObject text6;

	public BoxCollider2D textBgCollider;
	public GameObject btnObject;

	int step = 1;

	void Start ()
	{
		HideAllText ();
		text3.gameObject.SetActive (true);
		step = 1;
	}

	public void NextStep ()
	{
		HideAllText ();
		if (step == 1) {
			text4.gameObject.SetActive (true);
		} else if (step == 2) {
			text5.gameObject.SetActive (true);
		} else if (step == 3) {
			// On the last text, the background collider is enabled and btnObject is hidden.
			text6.gameObject.SetActive (true);
			textBgCollider.enabled = true;
			btnObject.gameObject.SetActive (false);
		}
		// From the fourth call on, step passes 3, so the texts are hidden and none is shown.
		step++;
	}

	void HideAllText ()
	{
		text3.gameObject.SetActive (false);
		text4.gameObject.SetActive (false);
		text5.gameObject.SetActive (false);
		text6.gameObject.SetActive (false);
	}
}
