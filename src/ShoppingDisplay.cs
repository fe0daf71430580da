/*
 * Spins a shop preview model every frame. An owned Character or Planet instance, with the int 1
 * saved under its name, gets a Select button. Select saves it as the chosen satellite or planet,
 * which PlanetCreator reads, and briefly shows a red confirmation.
 */
using UnityEngine;

public class ShoppingDisplay : MonoBehaviour {
	public Font ITC;
	public bool Character;
	public bool Planet;
	private float selectX;
	private float selectY;
	/// <summary>
	/// Static, so every instance shares the current choice.
	/// </summary>
	public static string SatelliteSelected = string.Empty;
	public static string PlanetSelected = string.Empty;
	private GUIStyle basicStyle;
	private GUIStyle ErrorStyle;
	private bool planetSelected;
	private bool characterSelected;
	private float timer;
	private float displayX;
	private float displayY;
	// Use this for initialization
	void Start () {
		SatelliteSelected = PlayerPrefs.GetString("Satellite");
		PlanetSelected = PlayerPrefs.GetString("Planet");
		if(Character || Planet)
		{
			SatelliteSelected = string.Empty;
			displayX = Screen.width * 0.2f;
			displayY = Screen.height * 0.2f;
			selectX = Screen.width * 0.8f;
			selectY = Screen.height * 0.5f;
			basicStyle = new GUIStyle();
			basicStyle.font = ITC;
			basicStyle.fontSize = 20;
			basicStyle.normal.textColor = Color.white;

			ErrorStyle = new GUIStyle ();
			ErrorStyle.font = ITC;
			ErrorStyle.fontSize = 20;
			ErrorStyle.normal.textColor = Color.red;

			// Keeps only the text before the last '(' so the name matches its PlayerPrefs key;
			// "Green Planet(Clone)" becomes "Green Planet". Without a '(', position stays 0 and
			// the name becomes empty.
			string[] array = new string[gameObject.name.Length];
			string word = string.Empty;
			int position = 0;
			for (int i = 0; i < gameObject.name.Length; i++) 
			{ 
				array[i] = System.Convert.ToString(gameObject.name[i]);
				if(array[i].Equals("("))
				{
					position =i;
				}
			}
			for (int i = 0; i < position; i++) {
				word += array[i];
			}
			gameObject.name = word;
		}
	}

	void Update()
	{
		transform.Rotate (0, 0.2f, 0);
	}
	
	void OnGUI()
	{
		if(Character && PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			if(GUI.Button(new Rect(selectX, selectY, 100f, 20f), "Select", basicStyle))
			{
				SatelliteSelected = gameObject.name;
				characterSelected = true;
				PlayerPrefs.SetString("Satellite", SatelliteSelected);
			}
		}
		if(Planet && PlayerPrefs.GetInt(gameObject.name) == 1)
		{
			if(GUI.Button(new Rect(selectX, selectY, 100f, 20f), "Select", basicStyle))
			{
				PlanetSelected = gameObject.name;
				planetSelected = true;
				PlayerPrefs.SetString("Planet", PlanetSelected);
			}
		}
		// Both confirmations share one timer, each shown until it passes 2.
		if(planetSelected)
		{
			timer += Time.deltaTime;
			if(timer > 2.0f)
			{
				planetSelected = false;
				timer = 0;
			}
			GUI.TextArea(new Rect(displayX, displayY, 20, 20), PlayerPrefs.GetString("Planet") + " Selected", ErrorStyle);
		}
		if(characterSelected)
		{
			timer += Time.deltaTime;
			if(timer > 2.0f)
			{
				characterSelected = false;
				timer = 0;
			}
			GUI.TextArea(new Rect(displayX, displayY, 20, 20), PlayerPrefs.GetString("Satellite") + " Selected", ErrorStyle);
		}
	}
}
