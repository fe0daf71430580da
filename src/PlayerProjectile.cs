/*
 * Handles a pooled player bullet. Each activation replays its sound, and SacMan bullets get a
 * random tint. On a trigger hit it disables itself for reuse by its shooter's pool, sending Damage
 * 50 to colliders outside its own layer and layer 0.
 */
using UnityEngine;

public class PlayerProjectile : MonoBehaviour 
{
	public Vector3 TargetPoint;
	
	private AudioSource audioSource;

	void OnEnable()
	{
		if(!audioSource)
		{
			audioSource = gameObject.GetComponent<AudioSource>();
		}
		audioSource.Play ();
		if(name == "SacMan Bullet(Clone)")
		{
			// The integer overload of Random.Range excludes the upper bound, so number is 0 to 7
			// and exactly one branch runs.
			int number = Random.Range(0,8);
			if(number == 0)
			{
				renderer.material.color = Color.blue;
			}
			else if(number == 1)
			{
				renderer.material.color = Color.cyan;
			}
			else if(number == 2)
			{
				renderer.material.color = Color.gray;
			}
			else if(number == 3)
			{
				renderer.material.color = Color.green;
			}
			else if(number == 4)
			{
				renderer.material.color = Color.magenta;
			}
			else if(number == 5)
			{
				renderer.material.color = Color.red;
			}
			else if(number == 6)
			{
				renderer.material.color = Color.white;
			}
			else if(number == 7)
			{
				renderer.material.color = Color.yellow;
			}
		}
	}

	void Start () 
	{
		Physics.IgnoreLayerCollision (gameObject.layer, gameObject.layer);
		Physics.IgnoreLayerCollision (gameObject.layer, 11);
		Physics.IgnoreLayerCollision (gameObject.layer, 0);
	}

	void OnTriggerEnter(Collider coll)
	{
		// Layer 10 only deactivates the bullet, and hits on its own layer or layer 0 are ignored.
		if(coll.gameObject.layer == 10)
		{
			gameObject.SetActive(false);
		}
		else if(coll.gameObject.layer != gameObject.layer && coll.gameObject.layer != 0)
		{
			// In easy mode a Planet-tagged collider stops the bullet without taking damage.
			if(World.Easy && coll.tag == "Planet")
			{
				gameObject.SetActive(false);
			}
			else
			{
				coll.gameObject.SendMessage ("Damage", 50f);
				gameObject.SetActive (false);
			}
		}
	}

	void Damage(float damage)
	{
		Debug.Log ("Player Bullet HIT");
		gameObject.SetActive (false);
	}
}
