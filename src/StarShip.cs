/*
 * Moves the player's satellite around the planet and fires pooled bullets toward the touched
 * point, limited by a heat counter. Start places the ship at a fixed orbit point, takes the last
 * Planet-tagged collider within 500 units as the pivot, and allocates three 25-slot bullet pools.
 * FixedUpdate then circles that pivot about the world Y axis. While the button is held and
 * World.INPAUSEMENU is false, Update aims at the raycast hit, adds Heating on each firing frame
 * and calls Fire. Releasing the button lets Cooling drain the counter, which OnGUI draws as a bar
 * rising from the bottom-left corner.
 */
using UnityEngine;

public class StarShip : MonoBehaviour
{
	private Animator anim;
	
	private GameObject Planet;
	private Vector3 rotationalPivot;
	private Vector3 rotationAxis;
	/// <summary>
	/// Degrees per physics step, because RotateAround runs every FixedUpdate with no time scaling.
	/// For example, 0.5 at 50 steps a second gives 25 degrees a second.
	/// </summary>
	public float rotationSpeed;
	
	public GameObject bullets;
	public GameObject rockets;
	
	public float ReloadTime=0.2f;
	private float reloadTimeCounter;
	
	private Vector3 targetPoint;
	
	GameObject Guns_1;
	private Vector3 projectileReleasePoint;
	
	bool secondaryGuns;
	private Vector3 projectileReleasePoint2;
	private Vector3 projectileReleasePoint3;
	
	private GameObject[] bulletArray;
	private int bulletCount;
	private GameObject[] bulletArray2;
	private int bulletCount2;
	private GameObject[] bulletArray3;
	private int bulletCount3;
	
	
	public float Heating=0.65f;
	public float Cooling=0.85f;
	private bool OverHeat;
	private float overHeatCounter;
	/// <summary>
	/// Firing stops once the counter exceeds this value. With Heating 0.65 and a limit of 100, the
	/// 154th firing frame brings the counter to 100.1, and every later frame is blocked.
	/// </summary>
	public float overHeatLimit;
	
	public Texture2D OverHeatBar;
	private float X,Y,Width;
	
	private Vector3 Orbit;

	void Start ()
	{
		Orbit=new Vector3(-0.894f,0.52f,-5.142f);
		transform.position=Orbit;
		
		anim=GetComponent<Animator>();
		// A missing key reads as 0, so any value other than 1 hides Guns_2 and leaves the side
		// pools unused.
		if(PlayerPrefs.GetInt("Star Ship Secondary Guns")!=1)
		{
			transform.FindChild("Guns_2").gameObject.SetActive(false);
			secondaryGuns=false;
		}
		else
		{
			secondaryGuns=true;
		}
		Physics.IgnoreLayerCollision(gameObject.layer, 1);
		// If no Planet-tagged collider is found, Planet stays null and the pivot stays at the
		// world origin.
		Collider[] pcollide = Physics.OverlapSphere(transform.position, 500);
		foreach (Collider c in pcollide) 
		 {
		 	if(c.tag=="Planet")
		 	{
		 		Planet=c.gameObject;
				rotationalPivot=Planet.transform.position;
			}
		}
		rotationAxis=new Vector3(0,1,0);
		
		// Each pool is reused round robin, and its index wraps to 0 after slot 24.
		bulletArray=new GameObject[25];
		bulletArray2=new GameObject[25];
		bulletArray3=new GameObject[25];
		
		Guns_1=transform.FindChild("Guns_1").gameObject;
		
		X=0;
		Y=Screen.height;
		Width=5;
	}
	void Update ()
	{
		// This uses the held state, not the press, so one bullet per pool can leave on every frame
		// the button stays down.
		if(Input.GetMouseButton(0)&&!World.INPAUSEMENU)
		{
			anim.SetTrigger("Attack");
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// On a miss within 1000 units, the ship keeps its previous facing and targetPoint.
			if(Physics.Raycast(ray,out hit,1000))
			{
				transform.LookAt(hit.point);
				targetPoint=hit.point;
			}
			// Aiming still happens while overheated. Cooling only runs when the button is
			// released, so holding the button keeps the guns locked.
			if(overHeatCounter>overHeatLimit)
            {
                return;
            }
			// Firing waits until the Animator has actually entered the Attack state, so the frames
			// right after the trigger do not shoot.
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
			{
				overHeatCounter+=Heating;
				Fire();
			}
		}
		else
		{
			// Draining stops at or below 1. With Cooling 0.85, a counter of 1.5 settles at 0.65.
			if(overHeatCounter>1)
			{
				overHeatCounter-=Cooling;
			}
		}
	}
	
	void FixedUpdate()
	{
		transform.RotateAround(rotationalPivot,rotationAxis,rotationSpeed);
	}
	
	void OnGUI()
	{
		// The negative height draws upward from the bottom edge, so the bar is one pixel tall per
		// unit of counter.
		GUI.DrawTexture(new Rect(X,Y,Width,-overHeatCounter),OverHeatBar);
	}
	
	void Fire()
	{
		projectileReleasePoint=Guns_1.transform.position;
		
		// An empty slot gets a new instance. A filled slot is reactivated and moved back to the
		// gun, even if that bullet is still in flight.
		if(bulletArray[bulletCount]==null)
		{
		    bulletArray[bulletCount] = Instantiate(bullets,projectileReleasePoint,Quaternion.identity) as GameObject;
    		bulletArray[bulletCount].rigidbody.velocity=transform.forward*10;
    		bulletArray[bulletCount].transform.rotation=transform.rotation;
    		bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
    		bulletCount++;
		}
		else
		{
		    bulletArray[bulletCount].SetActive(true);
		    bulletArray[bulletCount].transform.position=projectileReleasePoint;
    		bulletArray[bulletCount].rigidbody.velocity=transform.forward*10;
    		bulletArray[bulletCount].transform.rotation=transform.rotation;
    		bulletArray[bulletCount].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
    		bulletCount++;
		}
		if(bulletCount>24)
		{
		    bulletCount=0;
		}
		if(secondaryGuns==true)
		{
			projectileReleasePoint2=transform.FindChild("Guns_2").transform.position;
			projectileReleasePoint3=projectileReleasePoint2;
			// The side-gun offsets of ±1.04 in x and +1 in z are added in world axes around the
			// Guns_2 position.
			projectileReleasePoint2.x+=1.04f;
			projectileReleasePoint2.z+=1;
			projectileReleasePoint3.x-=1.04f;
			projectileReleasePoint3.z+=1;
			
			if(bulletArray2[bulletCount2]==null)
			{
			    bulletArray2[bulletCount2] = Instantiate(bullets,projectileReleasePoint2,Quaternion.identity) as GameObject;
				bulletArray2[bulletCount2].rigidbody.velocity=transform.forward*10;
				bulletArray2[bulletCount2].transform.rotation=transform.rotation;
				bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
				bulletCount2++;
			}
			else
			{
			    bulletArray2[bulletCount2].SetActive(true);
			    bulletArray2[bulletCount2].transform.position=projectileReleasePoint2;
				bulletArray2[bulletCount2].rigidbody.velocity=transform.forward*10;
				bulletArray2[bulletCount2].transform.rotation=transform.rotation;
				bulletArray2[bulletCount2].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
				bulletCount2++;
			}
			if(bulletArray3[bulletCount3]==null)
			{
			    bulletArray3[bulletCount3] = Instantiate(bullets,projectileReleasePoint3,Quaternion.identity) as GameObject;
				bulletArray3[bulletCount3].rigidbody.velocity=transform.forward*10;
				bulletArray3[bulletCount3].transform.rotation=transform.rotation;
				bulletArray3[bulletCount3].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
				bulletCount3++;
			}
			else
			{
			    bulletArray3[bulletCount3].SetActive(true);
			    bulletArray3[bulletCount3].transform.position=projectileReleasePoint3;
				bulletArray3[bulletCount3].rigidbody.velocity=transform.forward*10;
				bulletArray3[bulletCount3].transform.rotation=transform.rotation;
				bulletArray3[bulletCount3].GetComponent<PlayerProjectile>().TargetPoint=targetPoint;
				bulletCount3++;
			}
			// These pools only advance when secondary guns are on, so they are only wrapped here.
			if(bulletCount3>24)
			{
			    bulletCount3=0;
			}
			if(bulletCount2>24)
			{
			    bulletCount2=0;
			}
		}
	}
	
	void Damage()
	{
	}
}
