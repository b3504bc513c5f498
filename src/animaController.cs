/*
 * Sets bool parameters on this object's Animator: PlayerHit turns "playerAct" on, and momsterBeHit
 * turns "momsterBeHit" off and prints a marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class animaController : MonoBehaviour {

	public AudioClip hitSound;

	void PlayerHit()
	{
		Animator animator=GetComponent<Animator>();
		animator.SetBool("playerAct",true);
	}

	void momsterBeHit()
	{
		Animator animator=GetComponent<Animator>();
		animator.SetBool("momsterBeHit",false);
		print ("123");
	}

}
