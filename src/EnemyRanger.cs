/*
 * Moves an enemy straight toward GoTo and, once within 25 units of it, fires a single reused laser
 * every 3 seconds. Crashing into a ship or planet, or losing all health, removes it with sound and
 * particles, and a kill pays 5 to 19 coins.
 */
using UnityEngine;
public class EnemyRanger : MonoBehaviour {
	public Vector3 GoTo;
	public float speed;
	
	private Vector3 target;
	
	public GameObject Laser;
	private GameObject laser;
	
	private float distance;
	private int minDistance = 25;
	/// <summary>
	/// Starting the counter at the reload time lets the first shot go out on the first frame inside
	/// range.
	/// </summary>
	private float reloadCounter = 3;
	private float ReloadTime = 3;
	
	public float health = 500;
	public GameObject DeathParticle;
	public GameObject KillParticle;
	
	private bool once;

	private AudioSource audioSource;

	void Start () {
		audioSource = GetComponent<AudioSource>();
		target = (transform.position - GoTo).normalized * speed;
		rigidbody.velocity = -target;
	
	}
	 
	void Update () {
		distance = Vector3.Distance(transform.position, GoTo);
		
		reloadCounter += Time.deltaTime;
		
		if (distance < minDistance && reloadCounter > ReloadTime) {
			// Each ranger has only one laser: it is created once, then reactivated and moved back
			// to the ranger for each later shot.
			if (laser == null) {
				laser = Instantiate(Laser, transform.position, Quaternion.identity) as GameObject;
				// -target is the ranger's own velocity, so the laser travels the same way at twice
				// its speed.
				laser.rigidbody.velocity = -target * 2;
			} else {
				laser.SetActive(true);
				laser.transform.position = transform.position;
				laser.rigidbody.velocity = -target * 2;
			}
			reloadCounter = 0;
		}
		
	}
	
	void OnCollisionEnter(Collision coll) {
		if (health < 0) {
			return;
		}
		if (coll.collider.tag == "PlayerShip" && !once) {
			audioSource.Play();
			GameObject partl = Instantiate(KillParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			Destroy(gameObject, 0.7f);
			Destroy(partl, 1f);
		}
		if (coll.collider.tag == "Planet" && !once) {
			audioSource.Play();
			coll.gameObject.SendMessage("Damage", 50f);
			GameObject partl = Instantiate(KillParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			Destroy(gameObject, 0.7f);
			Destroy(partl, 1f);
		}
	}
	
	void Damage(float damage) {
		health -= damage;
		if (health < 0 && !once) {
			audioSource.Play();
			GameObject particle = Instantiate(DeathParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			World.Coins += Random.Range(5, 20);
			Destroy(gameObject, 0.7f);
			Destroy(particle, 1f);
		}
	}
}
