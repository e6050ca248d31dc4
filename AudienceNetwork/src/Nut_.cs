/*
 * On Start, walks this object and all of its descendants, inactive ones included. It hides those
 * named LeaderboardHolder or StoreButtonHolder. For any Text component whose whole string matches
 * a listed English label, it swaps in a Chinese string. Labels not in the list stay as they are.
 * It runs once at Start, so UI created later is not translated unless Nut_Start is called again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Nut_ : MonoBehaviour {

	public Nut_ Con;

	// Use this for initialization
	void Start () {
		Con = this;
		Nut_Start();
	}

	public void Nut_Start(){

		Debug.Log("GodNut_Started");

		// Passing true includes inactive descendants, so labels on hidden panels change too; the
		// array also holds this object's own Transform.
		Transform[] all = gameObject.GetComponentsInChildren<Transform>(true);
		for(int i=0; i < all.Length; i++){

			//hide the leaderboard and store button holders
			if(all[i].name == "LeaderboardHolder" || all[i].name == "StoreButtonHolder"){
				all[i].gameObject.SetActive(false);
			}

			//check if text comp is in the object
			if(all[i].gameObject.GetComponent<Text>() != null){

				Text text = all[i].gameObject.GetComponent<Text>();

				// Each test compares the full string and is case-sensitive, so "Ok" or a label
				// with extra spaces falls through untouched. Replaced text no longer matches, so
				// running this again changes nothing.
				if(text.text == "TODAY'S MISSIONS"){
					text.text = "今日任务";
				} else if(text.text == "COIN VALUE"){
					text.text = "金币价值";
				} else if(text.text == "FLIP BOOST"){
					text.text = "行驶速度";
				} else if(text.text == "COLLECT"){
					text.text = "收集";
				} else if(text.text == "LUCKY FIND!"){
					text.text = "幸运盒子!";
				} else if(text.text == "Reward"){
					text.text = "奖励";
				} else if(text.text == "NEW TRACK UNLOCKED!"){
					text.text = "新的关卡解锁!";
				} else if(text.text == "Whoops!"){
					text.text = "失败了!";
				} else if(text.text == "POSITION"){
					text.text = "第";
				} else if(text.text == "MISSIONS"){
					text.text = "任务";
				} else if(text.text == "BOATS"){
					text.text = "船只";
				} else if(text.text == "BOAT COLLECTION"){
					text.text = "收集船只";
				} else if(text.text == "PLAY"){
					text.text = "游玩";
				} else if(text.text == "Tap to Open"){
					text.text = "点击打开";
				} else if(text.text == "BUY NOW?"){
					text.text = "现在购买?";
				} else if(text.text == "No, Thanks"){
					text.text = "不用了，谢谢";
				} else if(text.text == "NOT ENOUGH COINS"){
					text.text = "金币不足";
				} else if(text.text == "BUY MORE?"){
					text.text = "获得更多？";
				} else if(text.text == "BUY"){
					text.text = "观看获得";
				} else if(text.text == "1st"){
					text.text = "第1";
				} else if(text.text == "SETTINGS"){
					text.text = "设置";
				} else if(text.text == "SOUND"){
					text.text = "声音";

				} else if(text.text == "VIBRATION"){
					text.text = "震动";
				} else if(text.text == "Sensitivity"){
					text.text = "灵敏度";
				} else if(text.text == "RESTORE PURCHASES"){
					text.text = "退出游戏";
				} else if(text.text == "OK"){
					text.text = "好的";


				}
			}
		}
	}
}
