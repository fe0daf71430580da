/*
 * Spins a planet on a changing axis, shows its health bar and runs its death sequence, after first
 * showing only the decorations whose PlayerPrefs unlock key is 1. Update drives two timers that
 * count up and down, and FixedUpdate turns their flags into one of three rotation axes. Damage,
 * delivered through SendMessage, lowers the health that OnGUI draws.
 */
using UnityEngine;

public class GreenPlanet : MonoBehaviour {
	
	private float rotationVar;
	private bool killZaxis;
	private float ZaxisRotationCounter;
	
	private bool killXaxis;
	private float XaxisRotationCounter;

	private float health;
	public Texture2D HealthBar;
	private float X;
	private float Y;
	private float Height;

	public GameObject[] DeathParticles;
	private bool once;
	
	private AudioSource audioSource;

	void Start () {
		if (PlayerPrefs.GetInt("Green Planet") != 1) {
			PlayerPrefs.SetInt("Green Planet", 1);
		}
		rotationVar = 0.5f;
		// Each child below is hidden unless its own key is set to 1, so a missing key, which reads
		// as 0, hides it.
		if (PlayerPrefs.GetInt("Green Planet Boat") != 1) {
			transform.FindChild("Boat").gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Green Planet Airplane") != 1) {
			transform.FindChild("Airplane").gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Green Planet Clouds") != 1) {
			transform.FindChild("Clouds").gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Green Planet Hot_Air_Balloon") != 1) {
			transform.FindChild("Hot_Air_Balloon").gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Green Planet Kame_s_House_1") != 1) {
			transform.FindChild("Kame_s_House_1").gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Green Planet Clouds_2") != 1) {
			transform.FindChild("Clouds_2").gameObject.SetActive(false);
		}
		X = 0;
		Y = Screen.height * 0.99f;
		Height = 20;
		
		audioSource = GetComponent<AudioSource>();
		
		health = Screen.width;
		
	}
	
	void Update () {
		// The Z flag turns on after about 50 s of counting up and off again about 50 s later; the
		// X flag does the same every 15 s.
		if (!killZaxis) {
			if (ZaxisRotationCounter < 50) {
				ZaxisRotationCounter += Time.deltaTime;
			} else {
				killZaxis = true;
			}
		} 
		else if (ZaxisRotationCounter > 0 ) {
			ZaxisRotationCounter -= Time.deltaTime;
		} else {
			killZaxis = false;
		}
		
		if (!killXaxis) {
			if (XaxisRotationCounter < 15) {
				XaxisRotationCounter += Time.deltaTime;
			} else {
				killXaxis = true;
			}
		} 
		else if (XaxisRotationCounter > 0 ) {
			XaxisRotationCounter -= Time.deltaTime;
		} else {
			killXaxis = false;
		}
	}
	
	void FixedUpdate() {
		// Both flags on gives the Y axis, only Z gives (1,1,0), and every other case, including
		// only X, gives (0,1,1).
		if (killZaxis && killXaxis) {
			transform.RotateAround(transform.position, new Vector3(0, 1, 0), rotationVar);
		} else if(killZaxis && !killXaxis) {
			transform.RotateAround(transform.position, new Vector3(1, 1, 0), rotationVar);
		} else {
			transform.RotateAround(transform.position, new Vector3(0, 1, 1), rotationVar);
		}
		
	}
	
	void OnGUI () {
		GUI.DrawTexture(new Rect(X, Y, health, Height), HealthBar); 
	}
	
	void Damage(float damage) {
		health -= damage;
		
		if (health < 0 && !once) {
			audioSource.Play();
			Instantiate(DeathParticles[0], transform.position, Quaternion.identity);
			Destroy(gameObject.renderer, 0.5f);
			Destroy(gameObject, 3f);
			World.PlanetDead();
			once = true;
		}
	}
}
