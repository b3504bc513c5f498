/*
 * Removes its object at start with chance random in 10000.
 */
using UnityEngine;

public class monsterRandom : MonoBehaviour {

	public int random;
	void Start () {
		if(random > Random.Range(0, 10000)){
			Destroy(gameObject);
		}
	}
}
