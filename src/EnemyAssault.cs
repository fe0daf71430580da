/*
 * Flies an enemy in a straight line at GoTo, and removes it with sound and particles when it
 * crashes into a ship or planet or runs out of health.
 */
using UnityEngine;

public class EnemyAssault : MonoBehaviour {
	public Vector3 GoTo;
	public float speed;
	
	private Vector3 target;
	
	private float reloadCounter;
	public float health = 700;
	public GameObject DeathParticle;
	public GameObject KillParticle;
	
	private bool once;
	
	private AudioSource audioSource;
	
	void Start () {
		audioSource = GetComponent<AudioSource>();
		// Velocity is set only once: the normalized vector from GoTo to the spawn point, scaled by
		// speed and then negated, points at GoTo.
		target = (transform.position - GoTo).normalized * speed;
		rigidbody.velocity = -target;
		
	}
	
	void OnCollisionEnter(Collision coll) {
		if (health < 0) {
			return;
		}
		if (coll.collider.tag == "PlayerShip" && !once) {
			audioSource.Play();
			GameObject particle = Instantiate(KillParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			Destroy(gameObject, 0.7f);
			Destroy(particle, 1f);
		}
		if (coll.collider.tag == "Planet" && !once) {
			audioSource.Play();
			coll.gameObject.SendMessage("Damage", 50f);
			GameObject particle = Instantiate(KillParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			Destroy(gameObject, 0.7f);
			Destroy(particle, 1f);
		}
		
		
	}
	
	void Damage(float damage) {
		health -= damage;
		if (health < 0 && !once) {
			audioSource.Play();
			GameObject particle = Instantiate(DeathParticle, transform.position, Quaternion.identity) as GameObject;
			once = true;
			// Random.Range with ints excludes the maximum, so a kill pays 10 to 29 coins, and once
			// keeps this to a single payout.
			World.Coins += Random.Range(10, 30);
			Destroy(gameObject, 0.7f);
			Destroy(particle, 1f);
		}
	}
}
