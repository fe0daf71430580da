/*
 * Runs the shop screen. One item from ShoppingCartLoad.ShoppingItems is shown at a time as a
 * spawned model, with a description and price taken from arrays at the same index. Arrow buttons
 * cycle items, a buy button spends coins saved in PlayerPrefs, and a back button loads the Action
 * scene. Ownership is saved as the int 1 under the item's name, the key ShoppingDisplay checks
 * before offering Select. Everything, including the error timer, is handled inside OnGUI.
 */
using UnityEngine;

public class Shopping : MonoBehaviour {

	private GUIStyle BasicGUIStyle;
	public Font ITC;
	
	private float NameX;
	private float NameY;
	/// <summary>
	/// Indexed in step with ShoppingItems and Prices. Only slots 0 to 16 are filled, so slots 17 to
	/// 49 hold null descriptions and zero prices.
	/// </summary>
	private string[] descriptions;
	private float BuyX;
	private float BuyY;
	private float PriceY;
	private int[] Prices;

	private float MoneyDisplayX;
	private float MoneyDisplayY;
	private float NextX;
	private float NextY;
	private float PreviousX;
	private float PreviousY;
	private float backX;
	private float backY;
	private float ErrorX;
	private float ErrorY;
	private bool Error;
	private float errorDisplayTimer;
	private GUIStyle ErrorStyle;
	private Vector3 modelLocation;
	private GameObject currentModel;
	private int currentModelNumber;
	private int iconHeight;
	// Use this for initialization
	void Start () 
	{
		// Normal time keeps Time.deltaTime moving, which the error timer below relies on.
		Time.timeScale = 1;
		descriptions = new string[50];
		Prices = new int[50];
		descriptions [0] = "A moon with Purple trees and Yellow Leaves.";
		Prices [0] = 250000;
		descriptions [1] = "The name is Quack. Quack Quack !";
		Prices [1] = 86500;
		descriptions [2] = "Unleash The Quack on these Quaaack QQuuuaakkC Aliens"; 
		Prices [2] = 6000;
		descriptions [3] = "Ahhhh ! Home sweet home.";
		Prices [3] = 0;
		descriptions [4] = "Your People need a faster means of transport. DUH !";
		Prices [4] = 2500;
		descriptions [5] = "Boat used for fishing and moving around. But mostly for Beautification";
		Prices [5] = 1400;
		descriptions [6] = "Dark clouds bringing Rain. Love Rains.";
		Prices [6] = 1800;
		descriptions [7] = "White clouds on a Beautiful Sunny Day. Ahhhhhh... ALIENSS";
		Prices [7] = 2100;
		descriptions [8] = "Going ol' school, Hot Air Buffoon. Yes that was intentional. I knew English.";
		Prices [8] = 1800;
		descriptions [9] = "If you know Goku or Gohan. I don't need to explain this.";
		Prices [9] = 1800;
		descriptions [10] = "SacMan, who's exceptionally good in the *ahem*.";
		Prices [10] = 99990;
		descriptions [11] = "The Nom-Nomer, Amazing Weapon";
		Prices [11] = 5010;
		descriptions [12] = "Huge Satellite isnt it ?";
		Prices [12] = 65000;
		descriptions [13] = "Check out these guns will ya ! Will YAA !";
		Prices [13] = 2500;
		descriptions [14] = "They said they found Water on this moon. They lied.";
		Prices [14] = 99999;
		descriptions [15] = "Your basic Satellite. Love the simplicity. JUST LOVE IT WILL YOU !";
		Prices [15] = 0;
		descriptions [16] = "The duo Cannons, Beat the Space out of these Aliens";
		Prices [16] = 3600;

		BasicGUIStyle = new GUIStyle();
		BasicGUIStyle.font = ITC;
		BasicGUIStyle.fontSize = 20;
		BasicGUIStyle.normal.textColor = Color.white;
		ErrorStyle = new GUIStyle ();
		ErrorStyle.font = ITC;
		ErrorStyle.fontSize = 20;
		ErrorStyle.normal.textColor = Color.red;
		
		// Positions are fractions of the screen size taken once, so they don't follow later
		// resolution changes.
		NameX = Screen.width * 0.015f;
		NameY = Screen.height * 0.65f;
		BuyX = Screen.width * 0.45f;
		BuyY = Screen.height * 0.8f;
		MoneyDisplayX = Screen.width * 0.425f;
		MoneyDisplayY = Screen.height * 0.14f;
		PriceY = Screen.height * 0.86f;
		NextX = Screen.width * 0.8f;
		NextY = Screen.height * 0.3f;
		PreviousX = Screen.width * 0.2f;
		PreviousY = Screen.height * 0.3f;
		backX = Screen.width * 0.8f;
		backY =Screen.height * 0.001f;
		ErrorX = Screen.width * 0.3f;
		ErrorY = Screen.height * 0.25f;

		modelLocation = new Vector3 (0.02f, 1.18f, -7.58f);
		iconHeight = 30;
		// currentModelNumber starts at 0, so ShoppingItems must already hold at least one item
		// when this runs.
		currentModel = Instantiate (ShoppingCartLoad.ShoppingItems [currentModelNumber], modelLocation, Quaternion.identity) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// Replaces the shown model with the next item, wrapping past the last index to 0. For
		// example, with 17 items, index 16 becomes 17 and then 0.
		if(GUI.Button(new Rect(NextX,NextY, 50f, iconHeight), ">>>", BasicGUIStyle))
		{
			Destroy (currentModel);
			currentModelNumber++;
			Debug.Log (currentModelNumber + " Nexxt");
			Debug.Log(ShoppingCartLoad.ShoppingItems.Count);
			if(currentModelNumber >ShoppingCartLoad.ShoppingItems.Count-1  )
			{
				Debug.Log(  "STAAHPP " + currentModelNumber);
				currentModelNumber = 0;
				Debug.Log (  "STAAHPP " + currentModelNumber);
			}
			GameObject temp = ShoppingCartLoad.ShoppingItems [currentModelNumber] as GameObject;
			// These three items spawn rotated 180 degrees about Z; all others spawn upright.
			if(temp.name.Equals("Green Planet Clouds_2") || temp.name.Equals("Green Planet Clouds") || temp.name.Equals("Green Planet Boat"))
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.Euler(new Vector3(0,0,180))) as GameObject;
			}
			else
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.identity) as GameObject;
			}
		}
		// Previous wraps below 0 to the last index, so 0 becomes Count - 1.
		if(GUI.Button(new Rect(PreviousX,PreviousY, 300, iconHeight), "<<<", BasicGUIStyle))
		{
			Destroy (currentModel);
			currentModelNumber--;
			Debug.Log (currentModelNumber + " Bac");
			if(currentModelNumber < 0)
			{
				currentModelNumber = ShoppingCartLoad.ShoppingItems.Count - 1;
			}
			GameObject temp = ShoppingCartLoad.ShoppingItems [currentModelNumber] as GameObject;
			if(temp.name.Equals("Green Planet Clouds_2") || temp.name.Equals("Green Planet Clouds") || temp.name.Equals("Green Planet Boat"))
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.Euler(new Vector3(0,0,180))) as GameObject;
			}
			else
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.identity) as GameObject;
			}
		}
		GUI.TextArea(new Rect(NameX, NameY, 20, 20), ShoppingCartLoad.ShoppingItems[currentModelNumber].name + "\n" + descriptions[currentModelNumber], BasicGUIStyle);
		// The buy button and price show only while the item isn't owned. An item priced 0 still
		// needs a click to be marked owned.
		if(PlayerPrefs.GetInt(ShoppingCartLoad.ShoppingItems[currentModelNumber].name) != 1)
		{
			if(GUI.Button(new Rect(BuyX,BuyY, 300, iconHeight), "Buy This Awesomeness", BasicGUIStyle))
			{
				// With 3000 coins, an item priced 2500 leaves 500 and is marked owned. With 2000
				// coins, Error is set and nothing is saved.
				if(PlayerPrefs.GetInt("Coins") >= Prices[currentModelNumber] )
				{
					PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - Prices[currentModelNumber]);
					PlayerPrefs.SetInt(ShoppingCartLoad.ShoppingItems[currentModelNumber].name, 1);
				}
				else
				{
					Error = true;
				}
			}
			GUI.TextArea(new Rect(BuyX, PriceY, 20, 20), Prices[currentModelNumber].ToString(), BasicGUIStyle);
		}
		// Leaving clears the pause flag and restores time scale before the Action scene loads.
		if(GUI.Button(new Rect(backX, backY, 250, 40), "Back To Game", BasicGUIStyle))
		{
			Time.timeScale = 1;
			World.INPAUSEMENU = false;
			World.WorldUndead();
			Application.LoadLevel("Action");
		}
		// Same Next handling as above, drawn at the same rectangle. Its test >= Count wraps at the
		// same index as > Count - 1.
		if(GUI.Button(new Rect(NextX,NextY, 50f, iconHeight), ">>>", BasicGUIStyle))
		{
			Destroy (currentModel);
			currentModelNumber++;
			Debug.Log (currentModelNumber + " Next");
			if(currentModelNumber >= ShoppingCartLoad.ShoppingItems.Count)
			{
				currentModelNumber = 0;
			}
			GameObject temp = ShoppingCartLoad.ShoppingItems [currentModelNumber] as GameObject;
			if(temp.name.Equals("Green Planet Clouds_2") || temp.name.Equals("Green Planet Clouds") || temp.name.Equals("Green Planet Boat"))
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.Euler(new Vector3(0,0,180))) as GameObject;
			}
			else
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.identity) as GameObject;
			}
		}
		if(GUI.Button(new Rect(PreviousX,PreviousY, 300, iconHeight), "<<<", BasicGUIStyle))
		{
			Destroy (currentModel);
			currentModelNumber--;
			Debug.Log (currentModelNumber + " BACl");
			if(currentModelNumber < 0)
			{
				currentModelNumber = ShoppingCartLoad.ShoppingItems.Count - 1;
			}
			GameObject temp = ShoppingCartLoad.ShoppingItems [currentModelNumber] as GameObject;
			if(temp.name.Equals("Green Planet Clouds_2") || temp.name.Equals("Green Planet Clouds") || temp.name.Equals("Green Planet Boat"))
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.Euler(new Vector3(0,0,180))) as GameObject;
			}
			else
			{
				currentModel = Instantiate (temp, modelLocation, Quaternion.identity) as GameObject;
			}
		}
		GUI.TextArea(new Rect(MoneyDisplayX, MoneyDisplayY, 20, 20), "Alien Money In Account :" + PlayerPrefs.GetInt("Coins"), BasicGUIStyle);
		// OnGUI runs for several GUI events per frame, and each call adds deltaTime. The
		// five-second limit is therefore reached in less real time, after which the message
		// clears.
		if(Error)
		{
			if(errorDisplayTimer > 5.0F)
			{
				errorDisplayTimer = 0;
				Error = false;
			}
			else
			{
				GUI.TextArea(new Rect(ErrorX, ErrorY, 20, 20), "Not Enough Coins. You're Broke", ErrorStyle);
				errorDisplayTimer += Time.deltaTime;
			}
		}
	}
}
