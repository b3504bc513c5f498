using UnityEngine;

/// <summary>
/// Stage button: pressing it either enters a stage that costs stamina or records S as reached and
/// opens the next stage.
/// </summary>
public class stageClear : MonoBehaviour {

	SpriteRenderer r;
	public string N;
	public int S;
	public bool VitCheck;
	private bool touchCheck=false;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	public AudioClip click;

	void Start(){


		
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
	}

	void OnMouseDown(){
		if(gameConfig.windows||gameConfig.web){
			if (!touchCheck){
				spriteRenderer.sprite = sprites[1];
			}
		}
	}
	
	void OnMouseUp(){
		if(gameConfig.windows||gameConfig.web){
			spriteRenderer.sprite = sprites[0];
		}
	}
	
	/// <summary>
	/// touchCheck is set after the first accepted tap, so every later tap on this object is
	/// ignored; a tap refused for lack of stamina leaves it unset.
	/// </summary>
	void OnMouseUpAsButton(){
		if(!touchCheck){
			if(VitCheck){
				if(gameConfig.Vit>0){
					StartCoroutine(topUI.changeScene(N,true,null));
				}
				else return;
			}
			else{
				// Only raises the saved "stage"; clearing an earlier stage never lowers the
				// progress already stored.
				if(PlayerPrefs.GetInt("stage")<S){
					PlayerPrefs.SetInt("stage",S);
				}
				topUI.tipsName="过关";
				topUI.tipsTips="下一个关卡开启了";
				Camera.main.SendMessage("tipsBox");
				playerConfig.eventId.Clear();
				StartCoroutine(topUI.changeScene(N,false,click));



			}
			touchCheck=true;
		}
		
	}

}
