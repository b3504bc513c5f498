/*
 * Clicking this object's collider pans the target transform by moveDistance in the flagged
 * direction, easing it with SmoothDamp over several frames. The static canPress is shared by every
 * move instance and is also checked by item clicks, so one pan blocks other clicks until it snaps
 * into place. moveCheck gates the per-frame easing for this instance only. When useKey is set, a
 * pan costs one stageUI.key and does nothing without one.
 */
using UnityEngine;

public class move : MonoBehaviour {
	public static bool canPress=true;
	public Transform target;

	public bool moveUp;
	public bool moveDown;
	public bool moveLeft;
	public bool moveRight;
	
	private float velocity = 0.0f;//速度
    
    private float newPosition;//新位置

	/// <summary>
	/// Target position captured when the click starts; every destination is measured from it.
	/// </summary>
	private Vector3 cameraPoint=Vector3.zero;//相机点
	private bool moveCheck;//移动检查
	
	public float moveDistance;
	public bool useKey;
	// Use this for initialization
	void Start () {
		target.transform.position=playerConfig.cameraPoint;
		moveCheck=false;
	}
	
	// Update is called once per frame
	void Update () {
	if(moveCheck)
	{
		cameraMove();
	}
	}
	
	//移动系统
	void cameraMove()
	{
		//上移
		if(moveUp == true)
		{
        	newPosition = Mathf.SmoothDamp(target.transform.position.y,target.transform.position.y+10,ref velocity,1.0f);	
			// Keeps easing while the target is more than 0.01 short of origin plus moveDistance.
			// Once that is no longer true, it snaps exactly onto that point, stops checking and
			// re-enables clicks.
			if(cameraPoint.y+moveDistance-newPosition>0.01)
			{
			target.transform.position=new Vector3(target.transform.position.x,newPosition,target.transform.position.z);
			}
			else
			{
			newPosition=cameraPoint.y+moveDistance;
			target.transform.position=new Vector3(target.transform.position.x,newPosition,target.transform.position.z);
			
			//关闭位置检测
			moveCheck=false;
			//开启点击
			canPress=true;	
			}
		}
		//下移
		if(moveDown == true)
		{
			newPosition = Mathf.SmoothDamp(target.transform.position.y,target.transform.position.y-moveDistance,ref velocity,1.0f);
			// Snaps only after the eased value has passed 0.01 below origin minus moveDistance.
			// Because the SmoothDamp goal is recomputed from the current position each frame, the
			// target keeps moving until then. The left move uses the same rule on x.
			if(cameraPoint.y-moveDistance-newPosition<0.01)
			{
				target.transform.position=new Vector3(target.transform.position.x,newPosition,target.transform.position.z);
			}
			else
			{
			newPosition=cameraPoint.y-moveDistance;
			target.transform.position=new Vector3(target.transform.position.x,newPosition,target.transform.position.z);
			
			//关闭位置检测
			moveCheck=false;
			//开启点击
			canPress=true;
			}
		}
		
		//左移
		if(moveLeft == true)
		{
			newPosition = Mathf.SmoothDamp(target.transform.position.x,target.transform.position.x-moveDistance,ref velocity,1.0f);
			if(cameraPoint.x-moveDistance-newPosition<0.01)
			{
				target.transform.position=new Vector3(newPosition,target.transform.position.y,target.transform.position.z);
			}
			else
			{
			newPosition=cameraPoint.x-moveDistance;
			target.transform.position=new Vector3(newPosition,target.transform.position.y,target.transform.position.z);
			
			//关闭位置检测
			moveCheck=false;
			//开启点击
			canPress=true;
			}
		}
		//右移
		if(moveRight == true)
		{
			newPosition = Mathf.SmoothDamp(target.transform.position.x,target.transform.position.x+moveDistance,ref velocity,1.0f);
			if(cameraPoint.x+moveDistance-newPosition>0.01)
			{
				target.transform.position=new Vector3(newPosition,target.transform.position.y,target.transform.position.z);
			}
			else
			{
			newPosition=cameraPoint.x+moveDistance;
			target.transform.position=new Vector3(newPosition,target.transform.position.y,target.transform.position.z);
			moveCheck=false;
			//开启点击
			canPress=true;
			}
		}
	}
	
	void OnMouseUpAsButton()
	{
		//验证使用的是否是钥匙
		//验证此次点击开始
		if(useKey==true)
		{
			if(stageUI.key>=1)
			{
				// The key is spent only when a pan can actually start, and moveCheck blocks a
				// second click on this object while its own pan runs.
				if(canPress==true && moveCheck==false)
				{
					stageUI.key-=1;
					// The origin must be captured before moveCheck turns on, because the next
					// Update measures the destination from it.
					cameraPosition();
					//开启位置检查
					moveCheck=true;
					//关闭点击
					canPress=false;
				}
			}
			else
			{
			//不移动镜头
			}
		}
		else
		{
			if(canPress==true && moveCheck==false)
			{
						cameraPosition();
					//开启位置检查
					moveCheck=true;
					//关闭点击
					canPress=false;		
			}
		}
	}
	
	void cameraPosition()
	{
		//相机点获取
		cameraPoint=target.transform.position;
		
	}
}
