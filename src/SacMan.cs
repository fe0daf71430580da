/*
 * Controls the player's satellite. Each physics step it circles the Planet-tagged collider found
 * in Start. While the left mouse button is held outside the pause menu, it faces the cursor's
 * raycast hit and fires bullets from one or two 50-slot pools. Each shot adds Heating to a counter
 * that blocks firing above overHeatLimit and drops by Cooling when the button is up. OnGUI draws
 * the counter as a bar.
 */
using UnityEngine;

public class SacMan : MonoBehaviour {
	private Animator anim;
	private GameObject Planet;
	private Vector3 rotationalPivot;
	private Vector3 rotationAxis;
	public float rotationSpeed;
	public GameObject bullets;
	public GameObject rockets;
	private bool secondaryGuns;
	public float ReloadTime = 0.2f;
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
	private float overHeatCounter;
	public float overHeatLimit;
	public float Heating = 0.65f;
	public float Cooling = 0.85f;
	public Texture2D OverHeatBar;
	private float X;
	private float Y;
	private float Width;
	private Vector3 Orbit;
	// Use this for initialization
	void Start () {
		//Initialization
		Orbit = new Vector3 (-0.894f,0.52f,-5.142f);
		// Same point PlanetCreator uses to spawn the satellite.
		transform.position = Orbit;
		anim = GetComponent<Animator>();
		//Guns
		if(PlayerPrefs.GetInt("SacMan Secondary Guns") != 1)
		{
			// Secondary guns count as owned only when the saved flag is 1. Otherwise Guns_2 is
			// hidden and Fire skips the second pool.
			transform.FindChild("Guns_2").gameObject.SetActive(false);
			secondaryGuns = false;
		}
		else
		{
			secondaryGuns = true;
		}
		//Collision Check for Orbiting
		Physics.GetIgnoreLayerCollision (gameObject.layer, 1);
		// With several Planet-tagged hits the last one wins. With none, the pivot stays at the
		// origin.
		Collider[] col = Physics.OverlapSphere(transform.position, 500);
		for(int i = 0; i < col.Length; i++)
		{
			if(col[i].tag == "Planet")
			{
				Planet = col[i].gameObject;
				rotationalPivot = Planet.transform.position;
			}
		}
		//Orbit Location
		rotationAxis = new Vector3 (0, 1, 0);
		//Bullet Initialization
		bulletArray = new GameObject[50];
		bulletArray2 = new GameObject[50];
		Guns_1 = transform.FindChild ("Guns_1").gameObject;

		//OverHeat
		X = 0;
		Y = Screen.height;
		Width = 5;
	}

	void Update()
	{
		if(Input.GetMouseButton(0) && !World.INPAUSEMENU)
		{
			anim.SetTrigger("Attack");
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 1000)) 
			{
				transform.LookAt (hit.point);
				targetPoint = hit.point;
			}
			// Aiming still updates while overheated; only firing stops.
			if(overHeatCounter > overHeatLimit)
			{
				return;
			}
			// Firing depends on the Attack state being current, so every frame spent in it adds
			// Heating once and fires once.
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack") )
			{
				overHeatCounter += Heating;
				Fire();
			}
		}
		else
		{
			// Cooling halts at or below 1. With the default 0.85, a counter of 1.5 drops to 0.65
			// and then stays.
			if(overHeatCounter > 1.0F)
			overHeatCounter -= Cooling;
		}
	}

	void FixedUpdate ()
	{
		transform.RotateAround (rotationalPivot, rotationAxis, rotationSpeed);
	}

	void OnGUI()
	{
		// A negative height makes the rectangle extend upward from Y, the bottom edge, so the bar
		// grows with the counter.
		GUI.DrawTexture(new Rect(X, Y, Width, -overHeatCounter), OverHeatBar);
	}

	void Fire () 
	{
		projectileReleasePoint = Guns_1.transform.position;

		// Each pool is a ring of 50 slots. An empty slot is filled by Instantiate, and a used slot
		// is reactivated and repositioned. The index wraps from 49 back to 0.
		if(bulletArray[bulletCount] == null)
		{
			bulletArray[bulletCount] = Instantiate(bullets, projectileReleasePoint, Quaternion.identity) as GameObject;
			bulletArray[bulletCount].rigidbody.velocity = transform.forward * 10;
			bulletArray[bulletCount].transform.rotation = transform.rotation;
			bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
			bulletCount++;
		}
		else 
		{
			bulletArray[bulletCount].SetActive(true);
			bulletArray[bulletCount].transform.position = projectileReleasePoint;
			bulletArray[bulletCount].rigidbody.velocity = transform.forward * 10;
			bulletArray[bulletCount].transform.rotation = transform.rotation;
			bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
			bulletCount++;
		}
		if(bulletCount > 49)
		{
			bulletCount = 0;
		}
		if(secondaryGuns)
		{
			projectileReleasePoint2 = projectileReleasePoint;
			// The second shot starts 0.3 units above Guns_1, not at Guns_2's own transform.
			projectileReleasePoint2.y += 0.3f;
			if(bulletArray2[bulletCount2] == null)
			{
				bulletArray2[bulletCount2] = Instantiate(bullets, projectileReleasePoint2, Quaternion.identity) as GameObject;
				bulletArray2[bulletCount2].rigidbody.velocity = transform.forward * 10;
				bulletArray2[bulletCount2].transform.rotation = transform.rotation;
				bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
				bulletCount2++;
			}
			else 
			{
				bulletArray2[bulletCount2].SetActive(true);
				bulletArray2[bulletCount2].transform.position = projectileReleasePoint2;
				bulletArray2[bulletCount2].rigidbody.velocity = transform.forward * 10;
				bulletArray2[bulletCount2].transform.rotation = transform.rotation;
				bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint = targetPoint;
				bulletCount2++;
			}
			if(bulletCount2 > 49)
			{
				bulletCount2 = 0;
			}
		}
	}

	void Damage()
	{

	}
}
