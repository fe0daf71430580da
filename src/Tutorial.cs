/*
 * Runs a one-time tutorial before the Action scene. If the Tutorial preference is already 1, it
 * loads Action at once. Otherwise it wipes all saved preferences, selects Easy and shows ten
 * tap-through messages. Each click advances count, and at message 8 a tougher alien ship is
 * spawned. Once the player has tapped past it and the ship is gone, the flag is saved and Action
 * loads. The Back To Game button saves the flag too and leaves early through World's statics.
 */
using UnityEngine;

public class Tutorial:MonoBehaviour
{
	private GUIStyle tutorialStyle;
	private string[] comments;
	private float TextAreaX,TextAreaY;
	
	private Texture2D InfoScreen;
	
	public GameObject Assualt;
	private GameObject assault;
	
	public Font ITC;
	
	private GUIStyle BasicGUIStyle;
	
	private float backX,backY,tutX,tutY;
	private int count;
	
	void Start()
	{
		Debug.Log(PlayerPrefs.GetInt("Tutorial"));
		// A missing key reads as 0, so the first run falls through to the tutorial.
		if(PlayerPrefs.GetInt("Tutorial")==1)
		{
			Application.LoadLevel("Action");
			Debug.Log(PlayerPrefs.GetInt("Tutorial"));
			return;
		}
		// This deletes every saved key, including coins and the high score, before the tutorial
		// begins.
		PlayerPrefs.DeleteAll();
		World.Easy=true;
		World.Hard=false;
		comments=new string[10];
		comments[0]="Hey, Thanks for downloading Protect Thy Sphere thingy.\nThis is the tutorial, this will play just once\n\t\t\t * TAP *";
		comments[1]="Kill Pink and Green aliens. They will spawn from all directions\nLeast probability is from bottom of screen. Green ones shoot laser at your Planet\n\t\t\t * TAP *";
		comments[2]="Your planet is vulnerable to Their bullets and your own bullets in HARD mode\nSo it is always bettr to shoot outwards, Bullets will bend due to gravity\n\t\t\t * TAP *";
		comments[3]="Tap anywhere to shoot. The bullets will come from the front of your,\nSatellite so it is wise to check where you are in your orbit. Bar on Left is\n Overheat BarYou will not be able to shoot if the bar is fully raised\n\t\t\t * TAP *";
		comments[4]="Health of your Planet is shown by the Green Bar in the bottom of the screen.\nYour Satellite is indestructible, Bullets, even Alien ships will destroy \nif in contact.\n\t\t\t * TAP *";
		comments[5]="Enemy ships will get destroyed by your bullets.If killed by your \nbullet you will get Coins. If they are destroyed by colliding with the Planet\n or with your Satellite, NO COINS\n\t\t\t * TAP *";
		comments[6]="You can gain additional coins buy clicking on '.... + 200 Coins' from Pause Menu.\nWatch the full video to gain those 200 coins. Can be done any number of times\n\t\t\t * TAP *";
		comments[7]="Green Planet and White ship is already unlocked. Unlock more by going to Shop.\nClick on 'MoneyMoneyMoney... Why dont you spend any' from Pause Menu.\n\t\t\t * TAP *";
		comments[8]="Please share amongst friends and Give a 5/5 Rating if you like the game.\nKill this Alien Ship to Advance !\n\t\t\t * TAP *";
		comments[9]="Happy Alien Hunting\n\t\t\t * TAP *";
		
		BasicGUIStyle=new GUIStyle();
		BasicGUIStyle.font=ITC;
		BasicGUIStyle.fontSize=20;
		BasicGUIStyle.normal.textColor=Color.white;
		
		tutX=Screen.width*0.01f;
		tutY=Screen.height*0.1f;
		backX=Screen.width*0.8f;
		backY=Screen.height*0.001f;
	}
	
	void OnGUI()
	{
		// A later start leaves for Action in Start, before the style and the messages are set up.
		if(comments==null)
		{
			return;
		}
		if(GUI.Button(new Rect(backX,backY,250,40),"Back To Game",BasicGUIStyle))
		{
			Time.timeScale=1;
			World.INPAUSEMENU=false;
			World.WorldUndead();
			PlayerPrefs.SetInt("Tutorial",1);
			Application.LoadLevel("Action");
		}
		// The guard keeps extra taps past message 9 from indexing beyond the array; nothing is
		// drawn then.
		if(count<comments.Length)
		GUI.TextArea(new Rect(tutX,tutY,20,20),comments[count],BasicGUIStyle);
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			count++;
		}
		// Only the first time: the cast skips the engine's null test, which a destroyed ship passes.
		if(count==8&&(object)assault==null)
		{
			assault = Instantiate(Assualt, new Vector3(0, 0, 50), Quaternion.identity) as GameObject;
			assault.GetComponent<EnemyAssault>().GoTo=new Vector3(0.45f,0.41f,-2.91f);
			assault.GetComponent<EnemyAssault>().speed=4;
			// Health 300 makes this ship last longer than the values set in the spawn code.
			assault.GetComponent<EnemyAssault>().health=300;
		}
		// Both conditions must hold: tapping past message 8 before the kill makes the tutorial
		// wait for the ship to be destroyed.
		if(count>8&&assault==null)
		{
			PlayerPrefs.SetInt("Tutorial",1);
			Application.LoadLevel ("Action");		
		}
	}
}
