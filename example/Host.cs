// The host: it does the engine's part. It loads the scenes, runs the frames, takes the player's input as
// typed commands and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	// A new start of the program: scene 0 loaded and its first frames run, so that its downloads are in.
	public static void Start()
	{
		// Invariant culture makes float.Parse read "0.1" with a dot and prints floats and vectors
		// the same way on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Reset empties the scene list, so Register has to come after it and before Load(0).
		Engine.Reset();
		Scenes.Register();
		Engine.Load(0);
		Run("wait 0.1");
	}

	// Runs one command; false when the program ends.
	public static bool Run(string line)
	{
		// Empty words are dropped, so repeated spaces don't shift the arguments; a blank line
		// leaves no words, FirstOrDefault gives null and case null does nothing.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case "click":
					Click(words[1]);
					Engine.Step();
					break;
				case "key":
					Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
					Engine.Step();
					break;
				case "wait":
					// Seconds become whole frames: "wait 1" is 1 / 0.02 = 50 steps, "wait 0.005"
					// rounds 0.25 to 0 and runs none, and a negative wait runs none.
					for (int i = (int)Math.Round(float.Parse(words[1]) / Engine.FrameTime); i > 0; i--) Engine.Step();
					break;
				case "collide":
					var bullet = new GameObject(words[2]) { tag = words[2] };
					// When the target is missing, Find has already printed so; ?. skips the
					// message, but the temporary object is still destroyed and a frame still runs.
					Find(words[1])?.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
					UnityEngine.Object.Destroy(bullet);
					Engine.Step();
					break;
				case "shoot":
					var target = Find(words[1]);
					// The first partColl found stands for the player's gun; each side gets
					// OnParticleCollision with the other's object.
					var gun = UnityEngine.Object.FindObjectOfType(typeof(partColl)) as partColl;
					if (target != null && gun != null)
					{
						target.SendMessage("OnParticleCollision", gun.gameObject);
						gun.gameObject.SendMessage("OnParticleCollision", target);
					}
					Engine.Step();
					break;
				case "show":
					Show();
					break;
				case "prefs":
					foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value);
					break;
				case "quit":
					return false;
				case null:
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("bad argument: " + line);
		}
		// A quit requested by game code during the frames also ends the loop.
		return !Engine.QuitRequested;
	}

	// What a button does: calls the public method on the first active component that has it.
	static void Click(string name)
	{
		// "MenuUIManager.Play" limits the search to components whose class is named MenuUIManager;
		// a bare "Play" matches any class.
		string type = name.Contains('.') ? name.Split('.')[0] : null;
		string method = name.Split('.').Last();
		// Only public methods without parameters qualify, and the first match in scene order wins;
		// Engine.Call prints an exception rather than throwing it.
		var target = Engine.ActiveComponents().FirstOrDefault(c => (type == null || c.GetType().Name == type) && c.GetType().GetMethod(method, Type.EmptyTypes) != null);
		if (target == null) Console.WriteLine("no active component has " + name);
		else Engine.Call(target, method);
	}

	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (g == null) Console.WriteLine("no active object " + name);
		return g;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Scenes.Names[Application.loadedLevel] + ", time scale " + Time.timeScale);
		foreach (var g in Engine.Active())
		{
			string line = "  " + g.name + " " + g.transform.position;
			if (g.GetComponent<Text>() != null) line += " text \"" + g.GetComponent<Text>().text + "\"";
			if (g.GetComponent<Image>() != null) line += " fill " + g.GetComponent<Image>().fillAmount;
			if (g.GetComponent<Slider>() != null) line += " slider " + g.GetComponent<Slider>().value;
			// Animator parameters are listed only while the Animator is enabled.
			if (g.GetComponent<Animator>()?.enabled == true) line += " animator" + string.Concat(Engine.Parameters(g.GetComponent<Animator>()).Select(p => " " + p.Key + "=" + p.Value));
			if (g.GetComponent<Camera>() != null) line += " field of view " + g.GetComponent<Camera>().fieldOfView;
			if (g.GetComponent<MotionBlur>() != null) line += " blur " + g.GetComponent<MotionBlur>().blurAmount;
			if (g.transform.eulerAngles.magnitude > 0) line += " rotation " + g.transform.eulerAngles;
			Console.WriteLine(line);
		}
	}
}
