using UnityEngine;
using System.Collections;

/// <summary>
/// Types out the intro lines one letter at a time; a click finishes the current line or moves to
/// the next.
/// </summary>
public class printTest : MonoBehaviour {
	public  static string[] Text=new string[]{"这是一个古老的传说.......","世界上每隔几百年就会出现想毁灭世界的恶魔","而此时，也总会出现一个勇者消灭邪恶","世界已经和平很久了....","随着工业革命、世界大战的到来，人类科技得到了飞速发展","随着科学的进步，无神论相继而来","毁灭世界的恶魔，这只会是一个神话","没有人相信这种奇幻故事中的东西会出现在真实的世界","但是，突然有一天.......","天空中出现了一个巨大的漩涡，世界各地都开始了灾难","科学家无法用现有的科技证明灾难的原因","世界陷入混乱，人们惊慌失措","整个世界就如末日到来","此时，有人想起了恶魔的传说","但是，这个时代已经没有了勇者","然后.......","世界就毁灭了，啊我编不出来了w"};	
	public AudioClip sound;
	
	private string word;
	private string printText;
	private float letterPause = 0.1f;
	private int i=0;
	private int j=0;
	
	
	void Start () {
		textChange();
	}
	
	
	
	void OnGUI () {
	
		GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height - 110, 500, 100), printText);
	}
	
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// j counts finished lines, so i==j means the current line is still typing and a click
			// drops the delay to zero.
			if(i==j){
				letterPause=0;
			}else if(i<Text.Length-1){
				letterPause=0.1f;
				i++;
				textChange();
			}
		}
	}
	
	void textChange () {
		word =string.Empty;
		word = Text[i];
		printText= string.Empty;
		StartCoroutine(TypeText());
	}
	
	IEnumerator TypeText () {
		foreach (char letter in word.ToCharArray()) {
			printText += letter;
			
			GetComponent<AudioSource>().clip = sound;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds (letterPause);
		}
		printText += " ▼";
		// Marks the line finished so the next click advances.
		j++;
	}
	
}
