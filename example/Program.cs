// The start: builds the prefabs, the shop's resources and the three scenes on the engine stand-in,
// loads Tutorial, then runs frames on the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: frames N | click X Y | click LABEL | hold X Y N | screen | objects";
	/// <summary>
	/// Last cursor position: plain frames from "frames" and the frames after a click or hold reuse
	/// it, so the pointer stays where the last click or hold left it.
	/// </summary>
	static float mouseX, mouseY;

	public static void Main()
	{
		Begin();
		string line;
		// Runs until a script sets Engine.Quit or standard input ends; each input line is one
		// command.
		while (!Engine.Quit && (line = Console.ReadLine()) != null)
		{
			Command(line, Console.Out);
		}
	}

	/// <summary>
	/// Must run before any Command. It fills Engine.Scenes, loads Tutorial, then runs one frame
	/// without a press, so the scene's scripts get Start and GUI.Drawn holds a first frame for
	/// "screen" and "click LABEL".
	/// </summary>
	public static void Begin()
	{
		// These textures carry only a name; the GUI records that name as the label of a texture
		// drawing or an image button.
		Texture2D coin = Texture("Alien Coin"), pauseIcon = Texture("Pause Icon"), menuBox = Texture("Pause Menu Box");
		Texture2D heatBar = Texture("Over Heat Bar"), healthBar = Texture("Health Bar");
		// The same Particles object goes to every enemy, every planet and the laser, as death and
		// kill effects alike.
		GameObject particles = new GameObject("Particles");

		GameObject laser = Body("Laser", 10, 0.2f, true);
		laser.AddComponent<EnemyBullet>().particles = particles;
		GameObject assault = Body("Assault", 8, 0.5f, false);
		EnemyAssault assaultScript = assault.AddComponent<EnemyAssault>();
		// The chained assignment gives both fields the one particles object.
		assaultScript.DeathParticle = assaultScript.KillParticle = particles;
		GameObject ranger = Body("Ranger", 8, 0.5f, false);
		EnemyRanger rangerScript = ranger.AddComponent<EnemyRanger>();
		rangerScript.DeathParticle = rangerScript.KillParticle = particles;
		rangerScript.Laser = laser;

		GameObject greenPlanet = Planet<GreenPlanet>("Green Planet", healthBar, particles);
		Decoration(greenPlanet, "Boat", new Vector3(1.5f, 0, 0), false);
		// Decoration returns null for a decoration that does not orbit, so ZAxis may only be set
		// on one built with orbits true, as the Airplane is; otherwise this line throws
		// NullReferenceException.
		Decoration(greenPlanet, "Airplane", new Vector3(0, 0, 2.2f), true).ZAxis = true;
		Decoration(greenPlanet, "Clouds", new Vector3(1.3f, 1.3f, 0), true);
		Decoration(greenPlanet, "Hot_Air_Balloon", new Vector3(-2, 0.5f, 0), true);
		Decoration(greenPlanet, "Kame_s_House_1", new Vector3(0, 1.5f, 0), false);
		Decoration(greenPlanet, "Clouds_2", new Vector3(-1.3f, -1.3f, 0), true);
		GameObject[] planets = { greenPlanet, Planet<DarkMoon>("Dark Moon", healthBar, particles), Planet<DarkMoon>("The Moon", healthBar, particles) };
		// White Ship, Duck and Star Ship share this one bullet prefab; SacMan gets a bullet of its
		// own.
		GameObject bullet = Bullet("Bullet");
		GameObject[] satellites = {
			Satellite<DefaultShip>("White Ship", bullet, heatBar),
			Satellite<DuckSatellite>("Duck", bullet, heatBar),
			Satellite<SacMan>("SacMan", Bullet("SacMan Bullet"), heatBar),
			Satellite<StarShip>("Star Ship", bullet, heatBar)
		};

		// Each shop name becomes one object whose flags come from exact name matches: "Duck" gives
		// Character true and Planet false, "The Moon" the reverse, and "Duck Secondary Guns" or
		// "Green Planet Boat" both false.
		Engine.Folders["Shopping"] = new List<UnityEngine.Object>();
		foreach (string item in new[] { "Dark Moon", "Duck", "Duck Secondary Guns", "Green Planet", "Green Planet Airplane", "Green Planet Boat",
			"Green Planet Clouds", "Green Planet Clouds_2", "Green Planet Hot_Air_Balloon", "Green Planet Kame_s_House_1", "SacMan",
			"SacMan Secondary Guns", "Star Ship", "Star Ship Secondary Guns", "The Moon", "White Ship", "White Ship Secondary Guns" })
		{
			GameObject model = new GameObject(item);
			ShoppingDisplay display = model.AddComponent<ShoppingDisplay>();
			display.Character = Array.Exists(satellites, s => s.name == item);
			display.Planet = Array.Exists(planets, p => p.name == item);
			Engine.Folders["Shopping"].Add(model);
		}
		// Everything built so far is a prefab or a resource, not part of a scene.
		foreach (GameObject g in Engine.Objects.ToArray())
		{
			// ToArray takes a copy first because Prefab removes each object from Engine.Objects;
			// children such as decorations and guns are in that list too, so they leave the scene
			// as well.
			Engine.Prefab(g);
		}

		// Engine.Load runs a builder only after killing every scene object, so each load makes a
		// fresh camera and scripts, while all loads share the prefabs and textures captured here.
		Engine.Scenes["Tutorial"] = () => {
			View(true);
			Creator(planets, satellites);
			new GameObject("Tutorial").AddComponent<Tutorial>().Assualt = assault;
		};
		Engine.Scenes["Action"] = () => {
			View(true);
			Creator(planets, satellites);
			GameObject world = new GameObject("World");
			World script = world.AddComponent<World>();
			script.AlienCoin = coin;
			script.PauseIconTexture = pauseIcon;
			script.PauseMenuBox = menuBox;
			EnemyGenerator generator = world.AddComponent<EnemyGenerator>();
			generator.Assault = assault;
			generator.Ranger = ranger;
			world.AddComponent<AudioSource>();
		};
		Engine.Scenes["Shopping"] = () => {
			View(false);
			GameObject shop = new GameObject("Shop");
			// The frame loop calls scripts in the order they were added, so ShoppingCartLoad gets
			// Start, Update and OnGUI before Shopping in each frame.
			shop.AddComponent<ShoppingCartLoad>();
			shop.AddComponent<Shopping>();
		};
		Engine.Load("Tutorial");
		Engine.Frame(false, false, mouseX, mouseY);
	}

	static Texture2D Texture(string name)
	{
		Texture2D texture = new Texture2D();
		texture.name = name;
		return texture;
	}

	static GameObject Thing(string name, int layer, float radius, bool trigger)
	{
		GameObject g = new GameObject(name);
		g.layer = layer;
		Collider collider = g.AddComponent<Collider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
		return g;
	}

	static GameObject Body(string name, int layer, float radius, bool trigger)
	{
		GameObject g = Thing(name, layer, radius, trigger);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		return g;
	}

	static GameObject Bullet(string name)
	{
		GameObject bullet = Body(name, 12, 0.1f, true);
		bullet.AddComponent<Renderer>();
		bullet.AddComponent<PlayerProjectile>();
		return bullet;
	}

	static GameObject Planet<T>(string name, Texture2D healthBar, GameObject particles) where T : MonoBehaviour
	{
		GameObject planet = Thing(name, 13, 1.5f, false);
		planet.tag = "Planet";
		planet.AddComponent<AudioSource>();
		planet.AddComponent<Renderer>();
		// dynamic lets one method set HealthBar and DeathParticles on whichever script T is; the
		// members are bound by name at run time, so a T without them throws RuntimeBinderException
		// here instead of failing to compile.
		dynamic script = planet.AddComponent<T>();
		script.HealthBar = healthBar;
		script.DeathParticles = new[] { particles };
		return planet;
	}

	static GameObject Child(GameObject parent, string name, Vector3 position)
	{
		GameObject child = new GameObject(name);
		child.transform.position = position;
		// The parent is set after the position, and the parent setter keeps the world position, so
		// the given position is in world space; with the planet or ship at the origin and
		// unrotated, (1.5, 0, 0) is also the local position.
		child.transform.parent = parent.transform;
		return child;
	}

	static PlanetOrbitters Decoration(GameObject planet, string name, Vector3 position, bool orbits)
	{
		GameObject decoration = Child(planet, name, position);
		return orbits ? decoration.AddComponent<PlanetOrbitters>() : null;
	}

	static GameObject Satellite<T>(string name, GameObject bullets, Texture2D heatBar) where T : MonoBehaviour
	{
		GameObject ship = Thing(name, 11, 0.4f, false);
		ship.tag = "PlayerShip";
		ship.AddComponent<Animator>();
		dynamic script = ship.AddComponent<T>();
		script.bullets = bullets;
		script.rotationSpeed = 0.5f;
		script.overHeatLimit = 100;
		script.OverHeatBar = heatBar;
		// Guns_1 and Guns_2 become children of the ship, copied with it by Instantiate.
		Child(ship, "Guns_1", new Vector3(0, 0, 0.6f));
		Child(ship, "Guns_2", new Vector3(0, 0.3f, 0.6f));
		return ship;
	}

	/// <summary>
	/// The camera looks straight down on the play plane; the backdrop's top lies at the ships'
	/// height, so the cursor's ray hits the plane anywhere.
	/// </summary>
	static void View(bool backdrop)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// ScreenPointToRay offsets x and z from the eye, so the screen centre maps to world x 0, z
		// 10; orthographicSize 40 makes each pixel 80 / Screen.height world units.
		camera.transform.position = new Vector3(0, 100, 10);
		camera.AddComponent<Camera>().orthographicSize = 40;
		if (backdrop)
		{
			// The sphere's centre lies at 0.52 - 100000 and its radius is 100000, so its top is at
			// y 0.52.
			Thing("Background", 0, 100000, false).transform.position = new Vector3(0, 0.52f - 100000, 0);
		}
	}

	static void Creator(GameObject[] planets, GameObject[] satellites)
	{
		PlanetCreator creator = new GameObject("Planet Creator").AddComponent<PlanetCreator>();
		creator.Planets = planets;
		creator.Satellites = satellites;
	}

	public static void Command(string line, TextWriter output)
	{
		// Runs of spaces are dropped, so "click  10   20" still has three words.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int frames;
		float x, y;
		if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out frames))
		{
			// A zero or negative N runs no frame.
			Frames(frames, false);
		}
		else if (words.Length == 3 && words[0] == "click" && Number(words[1], out x) && Number(words[2], out y))
		{
			Click(x, y);
		}
		else if (words.Length > 1 && words[0] == "click")
		{
			// The label is everything after "click", inner spaces kept: "click Buy Now" fails the
			// numeric branch above and searches for "Buy Now".
			string label = line.Trim().Substring(5).Trim();
			// GUI.Drawn holds only the last frame's drawings; the first button in draw order whose
			// label contains the text wins, and an image button's label is its texture name.
			GUI.Drawing button = GUI.Drawn.Find(d => d.Kind == "button" && d.Label.Contains(label));
			if (button == null)
			{
				output.WriteLine("no button " + label);
				return;
			}
			// Clicks the centre: a rect (10, 20, 100, 40) is clicked at (60, 40).
			Click(button.Position.x + button.Position.width / 2, button.Position.y + button.Position.height / 2);
		}
		else if (words.Length == 4 && words[0] == "hold" && Number(words[1], out x) && Number(words[2], out y) && int.TryParse(words[3], out frames) && frames > 0)
		{
			// "hold 5 5 3" gives one frame with the press, then two held frames without it; N must
			// be at least 1.
			mouseX = x;
			mouseY = y;
			Engine.Frame(true, true, x, y);
			Frames(frames - 1, true);
		}
		else if (words.Length == 1 && words[0] == "screen")
		{
			// Each drawing prints as, for example, button "Play" white (10, 20, 100, 40); textures
			// have no colour, and newlines and tabs in labels print escaped.
			output.WriteLine("scene " + Application.loadedLevelName);
			foreach (GUI.Drawing d in GUI.Drawn)
			{
				Rect r = d.Position;
				output.WriteLine(d.Kind + " \"" + d.Label.Replace("\n", "\\n").Replace("\t", "\\t") + "\"" + (d.Kind == "texture" ? "" : " " + ColorName(d.Color))
					+ " (" + Text(r.x) + ", " + Text(r.y) + ", " + Text(r.width) + ", " + Text(r.height) + ")");
			}
		}
		else if (words.Length == 1 && words[0] == "objects")
		{
			// Only root objects start a listing, with children indented two spaces per level;
			// prefabs left Engine.Objects, so they never appear.
			foreach (GameObject g in Engine.Objects)
			{
				if (g.transform.parent == null)
				{
					List(g.transform, "", output);
				}
			}
		}
		else if (words.Length > 0)
		{
			// A blank line prints nothing; any other unknown command prints the usage.
			output.WriteLine(Usage);
		}
	}

	static void Frames(int count, bool held)
	{
		// Stops early once a frame sets Engine.Quit.
		for (int i = 0; i < count && !Engine.Quit; i++)
		{
			Engine.Frame(false, held, mouseX, mouseY);
		}
	}

	/// <summary>
	/// Presses and releases at a point: the frame of the press, then one more.
	/// </summary>
	static void Click(float x, float y)
	{
		mouseX = x;
		mouseY = y;
		Engine.Frame(true, true, x, y);
		// The second frame has held false, which acts as the release.
		Frames(1, false);
	}

	static void List(Transform t, string indent, TextWriter output)
	{
		Vector3 p = t.position;
		output.WriteLine(indent + t.name + " (" + Text(p.x) + ", " + Text(p.y) + ", " + Text(p.z) + ") " + (t.gameObject.activeSelf ? "active" : "inactive"));
		for (int i = 0; i < t.childCount; i++)
		{
			List(t.GetChild(i), indent + "  ", output);
		}
	}

	static bool Number(string word, out float value)
	{
		// Invariant culture makes "12.5" parse the same in every locale; exponents such as "1e2"
		// are accepted too.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static string Text(float value)
	{
		// At most two decimals, with trailing zeros dropped: 3.14159 gives "3.14" and 2 gives "2".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string ColorName(Color c)
	{
		string[] names = { "white", "red", "yellow" };
		Color[] colors = { Color.white, Color.red, Color.yellow };
		// Only r, g and b are compared, exactly; alpha is ignored. Gray gives "colour 0.5,0.5,0.5"
		// and a default Color gives "colour 0,0,0".
		int i = Array.FindIndex(colors, k => k.r == c.r && k.g == c.g && k.b == c.b);
		return i < 0 ? "colour " + Text(c.r) + "," + Text(c.g) + "," + Text(c.b) : names[i];
	}
}
