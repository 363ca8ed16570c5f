// The start, standing in for the Unity player that runs the built game: it hands the engine stand-in the
// builders of the scenes (Scenes.cs), starts in scene 0, and runs the commands read from standard input, one a
// line, until the input ends or the game quits. A line it cannot read is printed back as an error.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	public static void Main() => Play(0, Console.In);

	public static void Play(int scene, TextReader input) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Build = Scenes.Build;
		Engine.Start(scene);
		for (string line; !Engine.quit && (line = input.ReadLine()) != null;) {
			bool done;
			try {
				done = Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception) {
				done = false;
			}
			if (!done)
				Console.WriteLine("error: " + line);
		}
	}

	static bool Run(string[] words) {
		switch (words.FirstOrDefault()) {
		case "wait":
			for (int i = (int)Math.Round(float.Parse(words[1]) / Engine.FrameTime); i > 0; i--)
				Engine.Frame();
			return true;
		case "click":
			Find(words[1]).GetComponent<tk2dButton>().Tap();
			Engine.Frame();
			return true;
		case "call":
			Find(words[1]).SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
			Engine.Frame();
			return true;
		case "drag":
			Drag(Find(words[1]), At(words[2], words[3]), words.Length > 4 ? int.Parse(words[4]) : 30, words.Length > 5 ? int.Parse(words[5]) : 0);
			return true;
		case "tap":
			Engine.mouse = Camera.main.WorldToScreenPoint(At(words[1], words[2]));
			Engine.mouseDown = true;
			Engine.Frame();
			return true;
		case "key":
			for (int i = 1, frames = words.Length > 2 ? int.Parse(words[2]) : 1; i <= frames && !Engine.quit; i++) {
				Engine.key = Enum.Parse<KeyCode>(words[1]);
				Engine.keyDown = i == 1;
				Engine.Frame();
			}
			return true;
		case "hit":
			var target = Find(words[1]);
			for (int i = int.Parse(words[2]); i > 0; i--) {
				target.SendMessage("OnParticleCollision");
				Engine.Frame();
			}
			return true;
		case "show":
			Show(Engine.Named(words[1]));
			return true;
		case "state":
			Console.WriteLine(string.Join(" ", typeof(GameManager).GetFields().Select(f => f.Name + "=" + f.GetValue(GameManager.Instance))));
			return true;
		}
		return false;
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException(name);

	static Vector3 At(string x, string y) => new Vector3(float.Parse(x), float.Parse(y));

	/// <summary>Presses on the object, moves the mouse from there to the point, a drag message each frame, holds it still there
	/// for hold frames, and releases.</summary>
	static void Drag(GameObject target, Vector3 to, int frames, int hold) {
		var from = target.transform.position;
		Engine.mouse = Camera.main.WorldToScreenPoint(from);
		Engine.mouseDown = true;
		Engine.Frame("OnMouseDown", target);
		for (int i = 1; i <= frames + hold; i++) {
			Engine.mouse = Camera.main.WorldToScreenPoint(Vector3.Lerp(from, to, (float)Math.Min(i, frames) / frames));
			Engine.Frame("OnMouseDrag", target);
		}
		Engine.Frame("OnMouseUp", target);
	}

	static void Show(GameObject target) {
		var line = $"{target.name} active={target.activeInHierarchy} position={target.transform.position} scale={target.transform.localScale}";
		if (target.GetComponent<tk2dSprite>() is tk2dSprite sprite)
			line += $" sprite={sprite.spriteName} alpha={sprite.color.a:F2}";
		if (target.GetComponent<Renderer>() is Renderer renderer)
			line += $" order={renderer.sortingOrder}";
		if (target.GetComponent<Image>() is Image image)
			line += $" sprite={image.sprite?.name} fill={image.fillAmount:F2}";
		if (target.GetComponent<tk2dSpriteAnimator>() is tk2dSpriteAnimator animator)
			line += $" playing={animator.Playing} paused={animator.Paused}";
		if (target.GetComponent<ParticleSystem>() is ParticleSystem particles)
			line += $" playing={particles.isPlaying}";
		if (target.GetComponent<AudioSource>() is AudioSource sound)
			line += $" playing={sound.isPlaying}";
		Console.WriteLine(line);
	}
}
