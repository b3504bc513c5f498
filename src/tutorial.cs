/*
 * At scene start, picks a tutorial from the saved "story" value and the loaded scene name. Some
 * cases set topUI's tip title and text and raise tipBoxThen; others load a tutorial texture from
 * Resources. OnGUI shows that texture with a confirm button scaled to a 960×540 reference.
 * Pressing the button hides the image, and for three scenes it queues a follow-up tip through
 * topUI.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {

	bool studyImage;
	Texture icon;

	float m_fScreenWidth = 960f;
	float m_fScreenHeight = 540f;
	float m_fScaleWidth;
	float m_fScaleHeight;
	public GUISkin topUIBank;

	// Use this for initialization
	void  Start () {
		// Story stage 113 only shows a worldmap hint, while stage 112 shows images in four scenes.
		if (PlayerPrefs.GetInt("story") == 113 && Application.loadedLevelName == "worldmap") {
			topUI .tipsName = "青之森在哪";
			topUI .tipsTips = "往上滑动屏幕，你就可以找到了，野外是很大的，找不到场景的时候记得滑动屏幕哦！";
			topUI .tipBoxThen = true;					
		}
		if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "home") {
			studyImage = true;
			if(studyImage){
				// The path is relative to a Resources folder, and Load returns null if no texture
				// is found there.
				icon = Resources.Load<Texture2D>("tutorial/1");
			}
		}
		if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "worldmap") {
			studyImage = true;
			if(studyImage){
				icon = Resources.Load<Texture2D>("tutorial/2");
			}
		}
		if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "materialsMarket") {
			studyImage = true;
			if(studyImage){
				icon = Resources.Load<Texture2D>("tutorial/3");
			}
		}
		if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "battle") {
			studyImage = true;
			if(studyImage){
				icon = Resources.Load<Texture2D>("tutorial/4");
			}
		}
		if (PlayerPrefs.GetInt("story") == 2 && Application.loadedLevelName == "forest") {
			topUI .tipsName = "怎样移动";
			topUI .tipsTips = "滑动屏幕左半部分可走动，在材料前按屏幕右半部分可拾取，试试吧！";
			topUI .tipBoxThen = true;					

		}
	}
	
	// Update is called once per frame
	void Update () {
		// Scales are recomputed each frame, so the layout follows a resized screen.
		m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
		m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
	}
	void OnGUI(){
		// A lower GUI.depth draws above OnGUI output from scripts with a higher depth.
		GUI.depth = -2;
		if (studyImage) {
			GUI.skin = topUIBank;
			// Fonts scale with width: 30 at 960 pixels becomes 60 at 1920. The sizes are written
			// into the shared skin asset, so other users of topUIBank see them too.
			GUI.skin .label .fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
			GUI.skin .button .fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
			GUI.skin .box .fontSize = (int)Mathf.Round(30 * m_fScaleWidth);
			GUI.Label (new Rect(40f * m_fScaleWidth, 40f * m_fScaleHeight, 900f * m_fScaleWidth, 450f * m_fScaleHeight), icon);
			// The button sits over the image near its bottom centre and closes it.
			if(GUI.Button (new Rect(430f * m_fScaleWidth, 410f * m_fScaleHeight, 120f * m_fScaleWidth, 50f * m_fScaleHeight),"确定")){
				studyImage = false;
				// Only home, worldmap and materialsMarket get a follow-up tip; closing the battle
				// image adds none.
				if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "home") {
					topUI .tipsName = "忘记教学怎么办";
					topUI .tipsTips = "游戏的第一天是教学阶段，只要你回到家就可以看到刚才展示的教学哦！\r\n\r\n或许不断弹出的教学会有些烦，但是总比忘记教学却找不到地方看好呢！";
					topUI .tipBoxThen = true;					
				}
				if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "worldmap") {
					topUI .tipsName = "接下来应该做什么";
					topUI .tipsTips = "可以尝试进入战斗，并参看战斗说明。\r\n\r\nTips:回家睡觉就可以继续剧情了，但是教程就没有了哦，如果是初次游戏建议还是熟悉下这些系统！";
					topUI .tipBoxThen = true;					
				}
				if (PlayerPrefs.GetInt("story") == 112 && Application.loadedLevelName == "materialsMarket") {
					topUI .tipsName = "出售的价格";
					topUI .tipsTips = "某些地方出售的价格是会随时变化的呢（比如卖武器的时候），如果大量贩卖同样的东西就会造成价格贬值哦！";
					topUI .tipBoxThen = true;					
				}

			}
		}
	}
}
