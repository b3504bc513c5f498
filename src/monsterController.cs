/*
 * Turns off the "momsterBeHit" Animator bool on this object and prints a marker.
 */
using UnityEngine;
using UnityEngine.UI;


public class monsterController : MonoBehaviour {
	

	void momsterBeHit()
	{
		Animator animator=GetComponent<Animator>();
		animator.SetBool("momsterBeHit",false);
		print ("123");
	}

}
