/*
 * Spawns waves of enemies around the planet. Update calls LevelActivate every ReloadTime seconds
 * to spawn one enemy. When a wave's count is reached, it advances WaveNumber, and
 * CalculateNumberOfEnemies sets the next count and a shorter interval. Each spawned enemy is
 * pointed at the planet position held by World.
 */
using UnityEngine;
public class EnemyGenerator : MonoBehaviour {
	private World world;

	/// <summary>
	/// This field is static, so its value is shared by every instance and Start does not reset it.
	/// </summary>
	public static int WaveNumber = 1;

	public GameObject Assault;
	public GameObject Ranger;
	private GameObject fuckingClone;

	private float reloadCounter;
	private float ReloadTime = 1.111f;
	private Vector3[] FourDirectionsSpawn;

	private int[] NumberOfEnemiesInEachWave;
	private int NumberOfEnemiesSpawned;

	private float TimeSetForEachLevel;
	
	void Start () {
		world = GetComponent<World>();
		NumberOfEnemiesInEachWave = new int[100];

		// Entries 0 and 1 hold the side edges at x = -30 and 30; entries 3 and 4 hold the far edge
		// at z = 50.
		FourDirectionsSpawn = new Vector3[5];

		FourDirectionsSpawn[0].x = -30;
		FourDirectionsSpawn[1].x = 30;

		FourDirectionsSpawn[2].z = 50;
		FourDirectionsSpawn[3].z = 50;
		FourDirectionsSpawn[4].z = 50;

		fuckingClone = new GameObject();

		CalculateNumberOfEnemies();
	}
	
	void Update () {

		if (reloadCounter > ReloadTime) {

			LevelActivate();

			reloadCounter = 0;
		}
		
		// This check runs after spawning, so the wave advances on the same frame its last enemy
		// appears.
		if (NumberOfEnemiesSpawned >= NumberOfEnemiesInEachWave[WaveNumber]) {
			WaveNumber++;
			CalculateNumberOfEnemies();
			NumberOfEnemiesSpawned = 0;
		}

		reloadCounter += Time.deltaTime;
		
	}

	void LevelActivate () {
		if (NumberOfEnemiesSpawned < NumberOfEnemiesInEachWave[WaveNumber]) {
			// Values 0 to 6 come back, so 0 or 2 gives a Ranger with a 2/7 chance, and the rest
			// give an Assault.
			int randomType = Random.Range(0, 7);
			if (randomType == 0 || randomType == 2) {
				int spawnVariation = Random.Range(0, 2);
				if (spawnVariation == 0) {
					fuckingClone = Instantiate(Ranger, new Vector3(FourDirectionsSpawn[Random.Range(0, 2)].x, 0, Random.Range(-30, 50)), Quaternion.identity) as GameObject;
				} else {
					fuckingClone = Instantiate(Ranger, new Vector3(Random.Range(-30, 30), 0, FourDirectionsSpawn[Random.Range(3, 5)].z), Quaternion.identity) as GameObject;
				}
				fuckingClone.GetComponent<EnemyRanger>().GoTo = world.planetPoint;
				// Integer division keeps speed at 4 for waves 1 to 9 and at 5 for waves 10 to 19;
				// at wave 5 a Ranger gets 210 health.
				fuckingClone.GetComponent<EnemyRanger>().speed = 4 + WaveNumber / 10;
				fuckingClone.GetComponent<EnemyRanger>().health = 200 + WaveNumber * 2;

				NumberOfEnemiesSpawned++;
			} else {
				int spawnVariation = Random.Range(0, 2);
				if (spawnVariation == 0) {
					fuckingClone = Instantiate(Assault, new Vector3(FourDirectionsSpawn[Random.Range(0, 2)].x, 0, Random.Range(-30, 50)), Quaternion.identity) as GameObject;
				} else {
					fuckingClone = Instantiate(Assault, new Vector3(Random.Range(-30, 30), 0, FourDirectionsSpawn[Random.Range(3, 5)].z), Quaternion.identity) as GameObject;
				}
				fuckingClone.GetComponent<EnemyAssault>().GoTo = world.planetPoint;
				fuckingClone.GetComponent<EnemyAssault>().speed = 4 + WaveNumber / 10;
				fuckingClone.GetComponent<EnemyAssault>().health = 300 + WaveNumber * 2;
				
				NumberOfEnemiesSpawned++;
			}
		}
	}
	
	void CalculateNumberOfEnemies () {
		// Wave n spawns 5n enemies; the interval shrinks by 0.01n each wave while it stays above
		// zero, e.g. after waves 1 to 3 it is 1.111 - 0.06 = 1.051 s, and from wave 14 on 0.061 s.
		NumberOfEnemiesInEachWave[WaveNumber] = 5 * WaveNumber;
		TimeSetForEachLevel += WaveNumber * 5;
		if (ReloadTime > WaveNumber * 0.01f) {
			ReloadTime -= WaveNumber * 0.01f;
		}
	}
}
