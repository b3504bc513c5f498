using UnityEngine;

public class item : MonoBehaviour {
	public bool useKey;

	// Use this for initialization
	void Start () {
	}
		
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton()
	{	
		// The static flag is false while any camera move runs, so item clicks are ignored then
		// too.
		if(move.canPress)	//屏蔽原来的判定  屏蔽整个移动系统
		{
			//物品类型判定
			if(useKey==true)
			{
				//有钥匙
				if(stageUI.key>=1)
				{
					//先使用一个钥匙
					stageUI.key-=1;
					//再多一个钥匙
					stageUI.key+=1;
				}
				else
				{
					//没办法打开宝箱
				}
			}
			else//普通的情况下获取东西
			{
				stageUI.key+=1;//代表获得
			}
		}
	}
}
