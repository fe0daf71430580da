/*
 * Reads the saved planet and satellite choices from PlayerPrefs into ShoppingDisplay's static
 * fields, substituting default names when none are saved. It then spawns each prefab in Planets
 * and Satellites whose name equals the choice, at fixed positions.
 */
using UnityEngine;

public class PlanetCreator : MonoBehaviour {

	public GameObject[] Planets;
	public GameObject[] Satellites;
	private Vector3 PlanetLocation ;
	private Vector3 SatelliteLocation;
	// Use this for initialization
	void OnEnable () {
		ShoppingDisplay.SatelliteSelected = PlayerPrefs.GetString("Satellite");
		ShoppingDisplay.PlanetSelected = PlayerPrefs.GetString("Planet");
		// GetString returns an empty string for a missing key, so a save without a choice gets the
		// default here.
		if(ShoppingDisplay.PlanetSelected.Equals(string.Empty))
		{
			ShoppingDisplay.PlanetSelected = "Green Planet";
		}
		if(ShoppingDisplay.SatelliteSelected.Equals(string.Empty))
		{
			ShoppingDisplay.SatelliteSelected = "White Ship";
		}
		PlanetLocation = new Vector3 (0.45f, 0.41f, -2.91f);
		// Same point SacMan moves itself to in its Start.
		SatelliteLocation = new Vector3(-0.894f,0.52f,-5.142f);
		for (int i = 0; i < Planets.Length; i++) {
			if(Planets[i].name.Equals(ShoppingDisplay.PlanetSelected))
			{
				Instantiate(Planets[i],PlanetLocation, Quaternion.identity);
			}
		}
		for (int i = 0; i < Satellites.Length; i++) {
			if(Satellites[i].name.Equals(ShoppingDisplay.SatelliteSelected))
			{
				Instantiate(Satellites[i],SatelliteLocation, Quaternion.identity);
			}
		}
	}
}
