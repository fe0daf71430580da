/*
 * Runs the in-game HUD, the pause menu and the run's score, coin and difficulty state, mostly in
 * statics that other scripts read and write. Update plays music out of the menu and adds to Score
 * while the planet lives. OnGUI draws coins, wave and score, and the pause icon toggles
 * Time.timeScale. The menu offers resume or restart, shop, rewarded video, credits, exit and
 * Easy/Hard. PlanetDead ends a run: it keeps the best score, banks coins and raises INPAUSEMENU,
 * so the next Update opens the menu in game-over mode. WorldUndead clears the destroyed flag for a
 * new run.
 */
using UnityEngine;

public class World : MonoBehaviour
{
	public GameObject Planet;
	public Vector3 planetPoint;
	
	public Texture2D AlienCoin;
	private float coinX,coinY,coinWidth, coinHeight;
	private float coinCountX, coinCountY, coinCountWidth, coinCountHeight;
	private GUIStyle coinCountStyle;
	private GUIStyle SelectedStyle;
	
	private float scoreX,scoreY;
	public static float Score;
	
	private int iconHeight;
	
	public Font SnapITC;
	
	public Texture2D PauseIconTexture;
	public Texture2D PauseMenuBox;
	
	private float pauseX,pauseY,pauseWidth,pauseHeight;
	private float HeadingX,HeadingY;
	private GUIStyle HeadingStyle;
	private string pauseString;
	private string gameOverString;
	private float statusofGameX,statusofGameY;
	private float resumeX,resumeY;
	private string resumeString;
	private float shopX,shopY;
	private string shopString;
	private float watchVideoX,watchVideoY;
	private string watchVideoString;
	private float creditX,creditY;
	private string creditString;
	private string Credits;
	private bool creditMenu;
	private float exitX,exitY;
	private string exitString;
	private bool inPauseMenu;
	/// <summary>
	/// This static flag is raised by PlanetDead and read by the satellites to stop firing.
	/// inPauseMenu is what actually draws the menu.
	/// </summary>
	public static bool INPAUSEMENU;
	
	/// <summary>
	/// Being static, this survives scene reloads, and it switches the resume button into a restart.
	/// </summary>
	static bool PlanetDestroyed=false;
	string[] WelcomeQuotes;
	int randomQuote;
	
	/// <summary>
	/// Coins earned in the current run; they are added to the saved "Coins" preference by the shop
	/// button and by PlanetDead.
	/// </summary>
	public static int Coins;
	
	AudioSource audioSource;
	
	/// <summary>
	/// The buttons below always set one of these true and the other false.
	/// </summary>
	public static bool Easy;
	public static bool Hard;
	private float EasyX,EasyY,HardY;
	
	private EnemyGenerator enemyGen;
	void Start()
	{
		audioSource=GetComponent<AudioSource>();
		Physics.IgnoreLayerCollision(gameObject.layer, 1);
		Collider[] pcollide = Physics.OverlapSphere(transform.position, 500);
		foreach (Collider c in pcollide) 
		 {
		 	if(c.tag=="Planet")
		 	{
		 		Planet=c.gameObject;
				planetPoint=Planet.transform.position;
			}
		}
				
		coinX = Screen.width * 0.01f; 
                coinY = Screen.height * 0.001f;        
                coinWidth = 20;      coinHeight = 20;
                
		coinCountX = Screen.width * 0.03f;	 
                coinCountY = Screen.height * 0.009f;
                coinCountWidth = 20;			coinCountHeight = 20;
                
		coinCountStyle=new GUIStyle();
		coinCountStyle.fontSize=20;
		coinCountStyle.normal.textColor=Color.white;
		coinCountStyle.font=SnapITC;
		
		SelectedStyle=new GUIStyle();
		SelectedStyle.fontSize=20;
		SelectedStyle.normal.textColor=Color.red;
		SelectedStyle.font=SnapITC;
		
		HeadingStyle=new GUIStyle();
		HeadingStyle.font=SnapITC;
		HeadingStyle.fontSize=20;
		HeadingStyle.normal.textColor=Color.yellow;
		
		scoreX=Screen.width*0.45f;
		scoreY=Screen.height*0.001f;
		
		pauseX=Screen.width*0.95f;
		pauseY=Screen.height*0.001f;
		pauseWidth=40;
		pauseHeight=40;
		
		HeadingX=Screen.width*0.001f;
		HeadingY=Screen.height*0.2f;
		
		statusofGameX=Screen.width*0.3f;
		statusofGameY=Screen.height*0.3f;
		pauseString="Game is PAUSED. Go drink energy drinks and come back.";
		gameOverString="Oh you poor kid. Better luck next time.";
		
		resumeX=Screen.width*0.2f;
		resumeY=Screen.height*0.5f;
		resumeString="Get back to that ACTION !!!";

		shopX=resumeX;
		shopY=Screen.height*0.6f;
		shopString="MoneyMoneyMoney.. Why don't you spend any?";

		watchVideoX=resumeX;
		watchVideoY=Screen.height*0.7f;
		watchVideoString="Hey Kid, Wanna earn some Alien in-game money ? + 200 Coins";

		creditX=resumeX;
		creditY=Screen.height*0.8f;
		creditString="Check out who made this Beautiful Awesome Game.";
		Credits="Music:\nBensound & Kevin MacLeod(Incompletech.com)\n\nArt, Coding, Gameplay & everything else by\nNightOwlStudio\n\nor otherwise known as \nJordan Sample.";
		
		exitX=resumeX;
		exitY=Screen.height*0.9f;
		exitString="Is this the END ??";
		
		EasyX=Screen.width*0.01f;
		EasyY=resumeY;
		HardY=watchVideoY;
		
		iconHeight=30;
		
		enemyGen=GetComponent<EnemyGenerator>();
		// One of these is picked at random each time the pause icon opens the menu.
		WelcomeQuotes=new string[10];
		WelcomeQuotes[0]="Woah Woah BROOO ! Why are you leaving me Hanging here !";
		WelcomeQuotes[1]="Such a Dou$H&. Quitting cuz its TOUGH !";
		WelcomeQuotes[2]="Tired Son ? Go play some Candy Crush or Farmville or Whatever !";
		WelcomeQuotes[3]="Wanna be a ROCKSTAR ? Clear level 10. ";
		WelcomeQuotes[4]="Customize your planet man. Spend some money. Cheap punk.";
		WelcomeQuotes[5]="Wanna Dance little girl ?";
		WelcomeQuotes[6]="Hey ! How you doin'? ;) ";
		WelcomeQuotes[7]="To Infinity & Beyond !! Wait doesn't some cartoon say that ? ?";
		WelcomeQuotes[8]="If you wanna leave, leave. I wont stop you. But you'll never find another game like me.";
		WelcomeQuotes[9]="LLLLLLLLLLLLLLLLLLLLLLLLLLLLLLL............LOSER !!!! Can't even take a little pressure";
	}
	void Update()
	{
		// Whenever the source has stopped outside the pause menu, it is started again.
		if(!audioSource.isPlaying&&!inPauseMenu)
		{
			audioSource.Play();
		}
		// This only ever sets the flag. Clearing inPauseMenu is left to the menu buttons.
		if(INPAUSEMENU)
		{
			inPauseMenu=true;
		}
		if(!PlanetDestroyed)
		{
			// Adds the frame's scaled time, so Score rises one per second of play and not while paused.
			Score+=Time.deltaTime;
		}
	}
	void OnGUI()
	{	
		GUI.DrawTexture(new Rect(coinX,coinY,coinWidth,coinHeight),AlienCoin);
		GUI.TextArea(new Rect(coinCountX, coinCountY, coinCountWidth,coinCountHeight), Coins.ToString()+"\tWave : "+EnemyGenerator.WaveNumber, coinCountStyle);
		
		// Shown rounded down, so a Score of 12.9 displays as 12.
		GUI.TextArea(new Rect(scoreX, scoreY, 20,20), "Score: "+Mathf.FloorToInt(Score).ToString(), coinCountStyle);
		
		if(GUI.Button(new Rect(pauseX,pauseY,pauseWidth,pauseHeight),PauseIconTexture,coinCountStyle))
		{
			if(inPauseMenu==false)
			{
				inPauseMenu=true;
				randomQuote=Random.Range(0,WelcomeQuotes.Length);
				// Time scale 0 freezes FixedUpdate and physics, which halts the orbit. This toggle
				// leaves INPAUSEMENU unchanged.
				Time.timeScale=0;
			}
			else
			{
				inPauseMenu=false;
				Time.timeScale=1;
			}
		}
		if(inPauseMenu==true)
		{
			this.audio.Stop();
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.width),PauseMenuBox);
			GUI.TextArea(new Rect(HeadingX,HeadingY,20,20),WelcomeQuotes[randomQuote],HeadingStyle);
			if(PlanetDestroyed==true)
			{
				// In game-over mode, the saved high score is shown instead of the pause text.
				GUI.TextArea(new Rect(statusofGameX,statusofGameY,20,20),gameOverString+" Your Highest Score "+Mathf.FloorToInt(PlayerPrefs.GetFloat("HighScore")).ToString(),coinCountStyle);
			}
			else
			{
				GUI.TextArea(new Rect(statusofGameX,statusofGameY,20,20),pauseString,coinCountStyle);
			}			
			if(GUI.Button(new Rect(resumeX,resumeY,500,iconHeight),resumeString,coinCountStyle))
			{
				if(PlanetDestroyed==false)
				{
					inPauseMenu=false;
					Time.timeScale=1;
				}
				else
				{
					// Restart clears both pause flags, the destroyed flag and the run totals, then
					// reloads Action. PlanetDead has already reset WaveNumber.
					inPauseMenu=false;
					INPAUSEMENU=false;			
					PlanetDestroyed=false;
					Score=0;
					Coins=0;
					Application.LoadLevel("Action");	
				}
			}
			if(GUI.Button(new Rect(shopX,shopY,500,iconHeight),shopString,coinCountStyle))
			{
				// The run's coins are added to the saved balance before the Shopping scene loads.
				PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+Coins);
				Coins=0;
				Application.LoadLevel("Shopping");	
			}
			if(GUI.Button(new Rect(watchVideoX,watchVideoY,800,iconHeight),watchVideoString,coinCountStyle))
			{
				UnityAdsHelper.ShowAd();
			}
			if(GUI.Button(new Rect(creditX,creditY,500,iconHeight),creditString,coinCountStyle))
			{
				// Both flags are cleared so only the credits panel draws until Go Back is pressed.
				inPauseMenu=false;
				INPAUSEMENU=false;
				creditMenu=true;
			}
			if(GUI.Button(new Rect(exitX,exitY,500,iconHeight),exitString,coinCountStyle))
			{
				Application.Quit();
			}
			// The selected mode is drawn in red, and clicking it changes nothing.
			if(Easy)
			{
				GUI.Button(new Rect(EasyX,EasyY,100,iconHeight),"Easy",SelectedStyle);
			}
			else
			{
				if(GUI.Button(new Rect(EasyX,EasyY,100,iconHeight),"Easy",coinCountStyle))
				{
					Easy=true;
					Hard=false;
				}
			}
			if(Hard)
			{
				GUI.Button(new Rect(EasyX,HardY,50,iconHeight),"Hard",SelectedStyle);
			}
			else
			{
				if(GUI.Button(new Rect(EasyX,HardY,50,iconHeight),"Hard",coinCountStyle))
				{
					Easy=false;
					Hard=true;
				}
			}
		}
		
		if(creditMenu)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.width),PauseMenuBox);
			GUI.TextArea(new Rect(HeadingX,HeadingY,20,20),Credits,HeadingStyle);
			if(GUI.Button(new Rect(creditX,creditY,300,20),"Go Back",coinCountStyle))
			{
				inPauseMenu=true;
				if(PlanetDestroyed==true)
				{
					// After a game over, INPAUSEMENU is restored so the satellite stays blocked
					// from firing.
					INPAUSEMENU=true;
				}
				creditMenu=false;
			}
		}
	}
	
	public static void PlanetDead()
	{
		// A missing key reads as 0, so any positive score is saved the first time.
		if(PlayerPrefs.GetFloat("HighScore")<Score)
		{
			PlayerPrefs.SetFloat("HighScore",Score);
		}
		Score=0;
		EnemyGenerator.WaveNumber=1;
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+Coins);
		Coins=0;
		// The next World.Update sees this and opens the menu, and the satellite stops firing.
		INPAUSEMENU=true;
		PlanetDestroyed=true;
	}
	/// <summary>
	/// The tutorial's back button calls this before reloading Action, so the first Action run
	/// starts at wave 1 with the planet alive.
	/// </summary>
	public static void WorldUndead()
	{
		PlanetDestroyed=false;
		EnemyGenerator.WaveNumber=1;
	}
}
