/*
 * A tappable tree holding a random stock of 0–9 wood. On windows or web builds, pressing shows the
 * second sprite and releasing restores the first. Each tap costs one stamina point and rolls for a
 * find, adding any wood found to the fourth '#'-separated field of the "material" string in
 * PlayerPrefs.
 */
using UnityEngine;

public class tree : MonoBehaviour {

	
	SpriteRenderer r;

	private bool touchCheck=false;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	int num;

	int getNum;
	int random;

	void Start(){


		
		spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
		num = Random.Range(0,10);
		print(num);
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
	
	void OnMouseUpAsButton(){
		// The roll is 0–9999. Values up to 1000 (about 10%) find 5–19 wood, 1001–5000 (about 40%)
		// find one, and the rest find none. Once num is 0 or less, every tap finds nothing.
		random = Random.Range(0,10000);
		
		if(!touchCheck){
			if(gameConfig.Vit>0){
				topUI.tipY=0;
				// Stamina is spent before the roll, so a tap that finds nothing still costs a
				// point.
				gameConfig.Vit--;
				PlayerPrefs.SetInt("Vit",gameConfig.Vit);


					if(random<=1000&&num>0){
						getNum = Random.Range(5,20);
						// getNum can exceed the remaining stock, so num may go negative; for
						// example, 3 left minus 12 gives -9, which only stops further finds.
						num-=getNum;
						topUI.tipsTips="找到一堆木材，目测有"+getNum+"个";
						topUI.tipFloat = true;

						string materialString = PlayerPrefs.GetString("material");
						string[] materialNum = materialString.Split(new char[] { '#' });
						int wood = int.Parse(materialNum[3])+getNum;
						materialNum[3] = wood.ToString();
						materialString=string.Empty;
						// Stopping one short drops the last split element; with a string written
						// by this loop, that is the empty piece after the final '#'.
						for(int i=0;i<materialNum.Length-1;i++){
							materialString = materialString+materialNum[i]+"#";
						}
						
						PlayerPrefs.SetString("material",materialString);
					}
					else if(random>1000&&random<=5000&&num>0){
						getNum = 1;
						num--;
						topUI.tipsTips="找到"+getNum+"个木材";
						topUI.tipFloat = true;

						string materialString = PlayerPrefs.GetString("material");
						string[] materialNum = materialString.Split(new char[] { '#' });
						int wood = int.Parse(materialNum[3])+getNum;
						materialNum[3] = wood.ToString();
						materialString=string.Empty;
						for(int i=0;i<materialNum.Length-1;i++){
							materialString = materialString+materialNum[i]+"#";
						}
						
						PlayerPrefs.SetString("material",materialString);

					}
					else if(random>5000&&num>0){
						topUI.tipsTips = "好像有木材，再找找看";
						topUI.tipFloat = true;
						print("有但没找到");

					}
					else if(num<=0){
						topUI.tipsTips = "找不到任何东西了";
						topUI.tipFloat = true;
						print("什么都找不到");
					}

			}else{
				topUI.tipY=0;
				topUI.tipsTips="没有体力了";
				topUI.tipFloat = true;
			}
			
			
		}
	}
}
