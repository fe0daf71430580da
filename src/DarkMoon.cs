/*
 * Spins a planet in place on a changing axis, draws its health as a bar along the bottom of the
 * screen, and runs its death sequence. Update runs two timers that count up and then back down,
 * and FixedUpdate reads their flags to pick one of three rotation axes. Damage is called by name
 * through SendMessage from enemies and enemy bullets, and lowers the same health value that OnGUI
 * draws.
 */
using UnityEngine;

public class DarkMoon : MonoBehaviour {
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
		rotationVar = 0.5f;
	
		X = 0;
		Y = Screen.height * 0.99f;
		Height = 20;
		
		audioSource = GetComponent<AudioSource>();
		
		// Health starts at the screen width in pixels, so a full bar spans the whole screen; on a
		// 1920-wide screen, thirty-nine 50-point crashes take it below zero (1920 - 1950 = -30).
		health = Screen.width;
		
	}
	
	void Update () {
		/*
		 If it rotating on Z axis is bigger than 50 kill it and vice versa
		 
		The same on X axis. 15, 50 so the result is pretty specific. Rotation should not be regular on X and Z axis.
		*/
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
		
		// The once flag lets the death sequence run only one time, because health stays negative
		// and later hits still arrive.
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
