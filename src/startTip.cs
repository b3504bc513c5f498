/*
 * Blinks the attached sprite. Every shakeSpeed seconds, change flips enable. Update calls change
 * first, then paints the sprite fully transparent black while enable is true and opaque white
 * while it is false.
 */
using UnityEngine;

public class startTip : MonoBehaviour {
	
	private SpriteRenderer r;
	private float nextTime = 0;
	public float shakeSpeed = 0.5f;
	private bool enable = true;

	// Use this for initialization
	void Start () {
	
		r = gameObject.GetComponent<SpriteRenderer>();

	}

	// Update is called once per frame
	void Update () {

		change();
		if(enable == true)
		{
			r.color = new Color(0,0,0,0);
		}
		else
		{
			r.color = new Color(1,1,1,1);
		}
	}
	
	void change()
	{
		if(Time.time > nextTime)
		{
			nextTime = Time.time + shakeSpeed;
			if(enable == true)
			{
				enable = false;
			}
			else
			{
				enable = true;
			}
		}
	}
}
