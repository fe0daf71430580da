/*
 * Moves a player-controlled object to a fixed starting point, circles the planet it finds nearby,
 * turns toward the mouse hit point, and fires bullets from two recycled 50-slot rings while the
 * left button is held. Update handles aiming, the heat counter and the Attack and Idle animator
 * triggers, and calls Fire. FixedUpdate advances the orbit by rotationSpeed degrees per physics
 * step, and OnGUI draws the heat counter.
 */
using UnityEngine;

public class DuckSatellite : MonoBehaviour {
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
	
	/// <summary>
	/// Start moves the object to this point before the planet search, so the 500-unit sphere is
	/// centred here rather than on its scene position.
	/// </summary>
	Vector3 Orbit = new Vector3(-0.894f, 0.52f, -5.142f);
	
	void Start () {
		transform.position = Orbit;
		anim = GetComponent<Animator>();
		if (PlayerPrefs.GetInt("Duck Secondary Guns") != 1) {
			transform.FindChild("Guns_2").gameObject.SetActive(false);
			secondaryGuns = false;
		} else {
			secondaryGuns = true;
		}
		
		Physics.IgnoreLayerCollision(gameObject.layer, 1);
		
		Collider[] planets = Physics.OverlapSphere(transform.position, 500f);
		
		// The last collider tagged Planet wins; if there is none, the orbit pivot is the world
		// origin.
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
			
			// Over the limit, aiming continues but firing stops, and heat cannot drop until the
			// button is released.
			if (overHeatCounter > overHeatLimit) {
				return;
			}
			
			// Heat (Heating per shot, added once per frame) rises only on frames where layer 0 is
			// already in Attack, so shooting starts only once the animation reaches that state.
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack")) {
				overHeatCounter += Heating;
				Fire();
			}
			
		} else {
			// The Idle trigger is set on every frame the button is up; cooling then subtracts
			// Cooling per frame only while heat is above 1, so 2.0 falls to 1.15, then to 0.30,
			// and stays there.
			anim.SetTrigger("Idle");
			if (overHeatCounter > 1) {
				overHeatCounter -= Cooling;
			}
		}
		
	}
	
	void FixedUpdate() {
		transform.RotateAround(rotationalPivot, rotationAxis, rotationSpeed);
	}
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(X, Y, Width, -overHeatCounter), OverHeatBar);
	}
	
	void Fire() {
		
		projectileReleasePoint = Guns_1.transform.position;
		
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
		
		// The index wraps after slot 49, so the 51st shot reuses the first bullet even if it is
		// still in flight.
		if (bulletCount > 49) {
			bulletCount = 0;
		}
		
		if (secondaryGuns) {
			projectileReleasePoint2 = projectileReleasePoint;
			// Secondary bullets start 0.3 units above the primary gun point and keep their own
			// ring index.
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
