/*
 * Handles a pooled enemy shot: it plays its sound on every activation, breaks up on layer 9, and
 * otherwise damages what it hits and deactivates for reuse.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {
	public GameObject particles;
	private bool Once;
	public float damage = 50;
	private AudioSource audioSource;
	private void OnEnable() {
		if (!audioSource) {
			audioSource = GetComponent<AudioSource>();
		}
		audioSource.Play();
	}
	
	void Start () {
		Physics.IgnoreLayerCollision(gameObject.layer, gameObject.layer);
		Physics.IgnoreLayerCollision(10, 8);
		
		transform.LookAt(-transform.forward);
	}
	
	
	void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.layer == 9) {
			if (!Once) {
				GameObject partl = Instantiate(particles, transform.position, Quaternion.identity) as GameObject;
				Destroy(partl, 1f);
				Destroy(gameObject);
				Once = true;
			}
			return;
		} else if (coll.gameObject.layer != 0 && coll.gameObject.layer != gameObject.layer) {
			coll.gameObject.SendMessage("Damage", damage);
			gameObject.SetActive(false);
		}
	}
	
	void Damage(float damage) {
		Debug.Log("Enemy Bullet Struck");
		gameObject.SetActive(false);
	}
}
