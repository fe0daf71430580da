/*
 * Drives the player's ship: it orbits the planet found near it, aims at the point under the mouse,
 * and fires pooled bullets while the left button is held. A heat counter blocks firing once it
 * passes a limit. Start finds the planet pivot, sizes the two 50-slot pools and reads the
 * secondary-gun unlock. Update handles aiming and heat and calls Fire, FixedUpdate steps the
 * orbit, and OnGUI draws the heat bar.
 */
using UnityEngine;

public class DefaultShip : MonoBehaviour {
	public float ReloadTime = 0.2f;

	private Animator anim;

	private GameObject Planet;
	private Vector3 rotationalPivot;
	private Vector3 rotationAxis;
	public float rotationSpeed;

	public GameObject bullets;
	public GameObject rockets;
	
	private bool secondaryGuns;
	
	private GameObject[] bulletArray;
	private GameObject[] bulletArray2;
	private int bulletCount;
	private int bulletCount2;
	
	private float reloadTimeCounter;
	private Vector3 targetPoint;
	
	private GameObject Guns_1;
	private Vector3 projectileReleasePoint;
	private Vector3 projectileReleasePoint2;
	
	private bool OverHeat;
	public float Heating = 0.65f;
	public float Cooling = 0.85f;
	private float overHeatCounter;
	public float overHeatLimit;
	public Texture2D OverHeatBar;
	private float X;
	private float Y;
	private float Width;

	void Start () {
		if (PlayerPrefs.GetInt("White Ship") != 1) {
			PlayerPrefs.SetInt("White Ship", 1);
		}
		anim = GetComponent<Animator>();
		
		if (PlayerPrefs.GetInt("White Ship Secondary Guns") != 1) {
			transform.FindChild("Guns_2").gameObject.SetActive(false);
			secondaryGuns = false;
		} else {
			secondaryGuns = true;
		}
		
		Physics.IgnoreLayerCollision(gameObject.layer, 1);

		// Of all colliders within 500 units, the last one tagged Planet sets the pivot; if none is
		// found, the pivot stays at the world origin.
		Collider[] planets = Physics.OverlapSphere(transform.position, 500f);
		
			for (int i=0; i<planets.Length; i++) {
				if (planets[i].tag == "Planet") {
					Planet = planets[i].gameObject;
					rotationalPivot = Planet.transform.position;
				}
			}
		rotationAxis = new Vector3(0, 1, 0);
		
		bulletArray = new GameObject[50];
		bulletArray2 = new GameObject[50];
		Guns_1 = transform.FindChild("Guns_1").gameObject;
		
		
		X = 0;
		Y = Screen.height;
		Width = 5;


	}
	
	void Update () {
		if (Input.GetMouseButton(0) && !World.INPAUSEMENU) {
			anim.SetTrigger("Attack");
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit, 1000)) {
				transform.LookAt(hit.point);
				targetPoint = hit.point;
			}
			
			// Once heat exceeds the limit, the ship still turns to aim but neither fires nor cools
			// while the button stays down; with a limit of 10 and Heating 0.65 it fires 16 times
			// (10.4) and is then blocked.
			if (overHeatCounter > overHeatLimit) {
				return;
			}
			
			// A shot fires only on frames when animator layer 0 is in the Attack state, and each
			// fired frame adds Heating with no time scaling.
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack")) {
				overHeatCounter += Heating;
				Fire();
			}
			
		} 
		else if (overHeatCounter > 1) {
			overHeatCounter -= Cooling;
		}
		
	}
	
	void FixedUpdate() {
		transform.RotateAround(rotationalPivot, rotationAxis, rotationSpeed);
	}
	
	void OnGUI() {
		// The negative height makes the 5-pixel-wide bar grow upward from the bottom edge by one
		// pixel per unit of heat.
		GUI.DrawTexture(new Rect(X, Y, Width, -overHeatCounter), OverHeatBar);
	}
	
	void Fire() {

		projectileReleasePoint = Guns_1.transform.position;
		
		// Each pool slot is created on first use and reactivated after that; a slot whose object
		// was destroyed compares equal to null in Unity and is created again.
		if (bulletArray[bulletCount] == null) {
					bulletArray[bulletCount] = Instantiate(bullets, projectileReleasePoint, Quaternion.identity) as GameObject;
					bulletArray[bulletCount].rigidbody.velocity = transform.forward * 10;
					bulletArray[bulletCount].transform.rotation = transform.rotation;
					bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
					bulletCount++;
				} else {
					bulletArray[bulletCount].SetActive(true);
					bulletArray[bulletCount].transform.position = projectileReleasePoint;
					bulletArray[bulletCount].rigidbody.velocity = transform.forward * 10;
					bulletArray[bulletCount].transform.rotation = transform.rotation;
					bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
					bulletCount++;
				}

				if (bulletCount > 49) {
					bulletCount = 0;
				}

				if (secondaryGuns) {
				projectileReleasePoint2 = projectileReleasePoint;
				projectileReleasePoint2.y += 0.3f;
				
					if (bulletArray2[bulletCount2] == null) {
						bulletArray2[bulletCount2] = Instantiate(bullets, projectileReleasePoint2, Quaternion.identity) as GameObject;
						bulletArray2[bulletCount2].rigidbody.velocity = transform.forward * 10;
						bulletArray2[bulletCount2].transform.rotation = transform.rotation;
						bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
						bulletCount2++;
					} else {
						bulletArray2[bulletCount2].SetActive(true);
						bulletArray2[bulletCount2].transform.position = projectileReleasePoint2;
						bulletArray2[bulletCount2].rigidbody.velocity = transform.forward * 10;
						bulletArray2[bulletCount2].transform.rotation = transform.rotation;
						bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
						bulletCount2++;
					}

					if (bulletCount2 > 49) {
						bulletCount2 = 0;
					}
				}
			}
			

		
	void Damage() {

	}
}
