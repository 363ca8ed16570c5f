// The seven scenes of the game, built in code as the editor's scene files would hold them: the objects that the
// scripts find or hold, with the components they use, the inspector's wiring of public fields and button
// targets, and the starting state the scripts assume. There is no art: a sprite is a name. Index: 0 menu,
// 1 batter, 2 colours, 3 piping, 4 oven, 5 cup and cream, 6 toppings and eating.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds one scene per index, called by Engine.Load while Engine.building is set, so scripts added
/// here are not woken until Load's Begin runs Awake and Start once the whole scene exists. Every
/// index first gets the camera, and an index outside 0 to 6 yields only that camera. The helpers
/// create named, placed objects with their components, and each scene method assigns its script's
/// fields directly. Names matter: scripts and player commands look objects up by name, and
/// GameObject.Find returns the first active match.
/// </summary>
static class Scenes {
	public static void Build(int index) {
		// At (0, 0, -10) the camera maps world (0, 0) to the screen centre, pixel (640, 360), and
		// world z 0 to depth 10 in WorldToScreenPoint.
		Obj("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		switch (index) {
		case 0: Menu(); break;
		case 1: Batter(); break;
		case 2: Colours(); break;
		case 3: Piping(); break;
		case 4: Oven(); break;
		case 5: CupAndCream(); break;
		case 6: Toppings(); break;
		}
	}

	/// <summary>
	/// The parent is set before the position because position then writes the offset from the
	/// parent, so x and y are world coordinates either way: Yolk at (7, -0.534) under Egg1 at that
	/// same point gets local (0, 0).
	/// </summary>
	static GameObject Obj(string name, float x, float y, GameObject parent = null) {
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		gameObject.transform.position = new Vector3(x, y);
		return gameObject;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null) {
		var gameObject = Obj(name, x, y, parent);
		gameObject.AddComponent<tk2dSprite>();
		return gameObject;
	}

	static GameObject Draggable(string name, float x, float y) {
		var gameObject = Obj(name, x, y);
		gameObject.AddComponent<Drag>();
		return gameObject;
	}

	/// <summary>
	/// Only the component's GameObject is kept as the target, so any scene script can be passed in;
	/// the argument travels with the message, as the colour number does for C1 to C7.
	/// </summary>
	static GameObject Button(string name, float x, float y, Component target, string message, object argument = null) {
		var button = Obj(name, x, y).AddComponent<tk2dButton>();
		button.targetObject = target.gameObject;
		button.messageName = message;
		button.messageArgument = argument;
		return button.gameObject;
	}

	/// <summary>
	/// An inactive object, with its children, is missed by GameObject.Find and by Awake, Start and
	/// Update, but Engine.Named and the show command still reach it.
	/// </summary>
	static GameObject Hidden(GameObject gameObject) {
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>Scale 0, for a layer that grows.</summary>
	static GameObject Shrunk(GameObject gameObject) {
		// Unlike Hidden, a zero-scale object stays active and findable by GameObject.Find.
		gameObject.transform.localScale = new Vector2(0, 0);
		return gameObject;
	}

	/// <summary>
	/// Each sound gets its own object at the origin, and isPlaying stays false until something
	/// calls Play on it.
	/// </summary>
	static void Sounds(params string[] names) {
		foreach (var name in names)
			Obj(name, 0, 0).AddComponent<AudioSource>();
	}

	static void Particles(params string[] names) {
		foreach (var name in names)
			Obj(name, 0, 0).AddComponent<ParticleSystem>();
	}

	/// <summary>
	/// These Sprite objects are not GameObjects and never enter the scene; for example,
	/// Sprites("CR-", 10) names them CR-1 to CR-10.
	/// </summary>
	static Sprite[] Sprites(string prefix, int count) => Enumerable.Range(1, count).Select(i => new Sprite { name = prefix + i }).ToArray();

	/// <summary>
	/// Engine.Prefab takes each template out of the object list, so neither Find nor the frame loop
	/// sees it, while Instantiate clones its tk2dSprite; the sprite name matches the object name,
	/// Jelly1 to Jelly4.
	/// </summary>
	static GameObject[] Templates(string prefix, int count) => Enumerable.Range(1, count).Select(i => {
		var template = Engine.Prefab(prefix + i);
		template.AddComponent<tk2dSprite>().SetSprite(prefix + i);
		return template;
	}).ToArray();

	static void Menu() {
		var menu = Obj("Main_Menu", 0, 0).AddComponent<Main_Menu>();
		menu.Cup1 = Obj("Cup1", -3.67f, -5);
		menu.Cup2 = Obj("Cup2", -2.34f, -5);
		menu.Cup3 = Obj("Cup3", -0.1f, -5);
		menu.Cup4 = Obj("Cup4", 2.22f, -5);
		menu.Cup5 = Obj("Cup5", 3.61f, -5);
		menu.Text = Obj("Text", -2.55f, 5);
		menu.Play = Shrunk(Button("Play", 0, -2.2f, menu, "Play1"));
		Button("Policy", 5, -2.8f, menu, "Policy");
		Obj("Bg_Sound", 0, 0).AddComponent<AudioSource>().gameObject.AddComponent<SoundController>();
		Sounds("Move_Sound", "Click_Sound");
	}

	/// <summary>The ingredients wait off to the right, where each comes in from.</summary>
	static void Batter() {
		// All eight draggables start at the same point, x 7; Yolk is a child of Egg1, so its world
		// position follows Egg1's.
		var scene = Obj("Scene1", 0, 0).AddComponent<Scene1>();
		scene.Powder = Draggable("Powder", 7, -0.5342029f);
		scene.Butter = Draggable("Butterbg", 7, -0.5342029f);
		scene.Sugar = Draggable("Sugar", 7, -0.5342029f);
		scene.Salt = Draggable("Salt", 7, -0.5342029f);
		scene.Flour = Draggable("Flour", 7, -0.5342029f);
		scene.Egg = Draggable("Egg1", 7, -0.5342029f);
		scene.Egg.AddComponent<tk2dSprite>();
		Obj("Yolk", 7, -0.5342029f, scene.Egg);
		scene.Milk = Draggable("Milk", 7, -0.5342029f);
		scene.Spoon = Draggable("Spoon", 7, -0.5342029f);
		scene.Next = Button("Next", 8, -0.1188204f, scene, "Go_Next");
		// The batter layers start at zero scale.
		scene.P_Layer = Shrunk(Obj("P_Layer", 0, -0.5f));
		scene.B1 = Shrunk(Obj("B1", -0.6f, -0.3f));
		scene.B2 = Shrunk(Obj("B2", -0.2f, -0.3f));
		scene.B3 = Shrunk(Obj("B3", 0.2f, -0.3f));
		scene.B4 = Shrunk(Obj("B4", 0.6f, -0.3f));
		Shrunk(Obj("Sugar_L", 0, -0.5f));
		Shrunk(Obj("Salt_L", 0, -0.5f));
		Shrunk(Obj("Flour_L", 0, -0.5f));
		Shrunk(Sprite("Milk_L", 0, -0.5f)).AddComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = "Flour", length = 2 };
		Sprite("Bowl1", 0, -0.5f);
		Particles("Particle_Flour", "Particle_Flour1", "Particle_Butter", "Particle_Sugar", "Particle_Salt", "Particle_Milk", "Particle_1", "Particle_2", "Particle_3");
		Sounds("Flour_Sound", "Salt_Sound", "Egg_Sound", "Milk_Sound", "Mixing_Sound", "Particle_Sound", "Clapping_Sound", "Click_Sound");
	}

	/// <summary>The bottles C1-C7 stand in a row at the bottom, each sending Move_Color with its number.</summary>
	static void Colours() {
		var scene = Obj("Scene2", 0, 0).AddComponent<Scene2>();
		// With i running from 0 to 6, x steps by 1.6 from -4.8 to 4.8 at y -2.6; bottle Ci sits at
		// Position[i - 1] and sends i.
		scene.Position = Enumerable.Range(0, 7).Select(i => new Vector3(-4.8f + 1.6f * i, -2.6f)).ToArray();
		scene.materials = Enumerable.Range(1, 7).Select(i => new Material { name = "Colour" + i }).ToArray();
		for (int i = 1; i <= 7; i++)
			Button("C" + i, scene.Position[i - 1].x, scene.Position[i - 1].y, scene, "Move_Color", i);
		scene.Bowl = Obj("Bowl", -9.6f, -0.5137132f);
		scene.Drop = Shrunk(Sprite("Drop", 0, -0.5f));
		scene.Mix_Color = Sprite("Mix_Color", 0, -0.5f);
		// Alpha 0 starts the mixed colour invisible while the object stays active.
		scene.Mix_Color.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		scene.Col = Hidden(Obj("Col", 0, -0.5f));
		scene.Spoon1 = Sprite("Sp1", 7, -0.9553898f);
		scene.Spoon1.AddComponent<Drag>();
		// The Renderer gives Show a sorting order to print for this particle object.
		Obj("Particle_Drop", 0.4f, 0.5f).AddComponent<ParticleSystem>().gameObject.AddComponent<Renderer>();
		Button("Next", 8, 2.766935f, scene, "Go_Next");
		Particles("Particle_1", "Particle_2", "Particle_3");
		Sounds("Click_Sound", "Color_Sound", "Mixing_Sound", "Particle_Sound");
	}

	/// <summary>The bags Color1-Color7 wait hidden; the Mould, kept into the oven, takes no mouse here.</summary>
	static void Piping() {
		var scene = Obj("Scene3", 0, 0).AddComponent<Scene3>();
		// The slots share x -5.2, and y falls by 0.8 from 2.4 at index 0 to -2.4 at index 6.
		scene.Pos = Enumerable.Range(0, 7).Select(i => new Vector3(-5.2f, 2.4f - 0.8f * i)).ToArray();
		// Each bag is hidden, tagged Color1, and carries its Stream particle as a child half a
		// unit below it.
		scene.Piping = Enumerable.Range(1, 7).Select(i => {
			var bag = Hidden(Draggable("Color" + i, -7, 0));
			bag.tag = "Color1";
			Obj("Stream" + i, -7, -0.5f, bag).AddComponent<ParticleSystem>();
			return bag;
		}).ToArray();
		var mould = Draggable("Mould", 0, -0.5f);
		mould.AddComponent<Bowl_Contrler>();
		// With the collider disabled, Engine.Frame sends the Mould no mouse messages, so a drag
		// command on it moves nothing.
		mould.GetComponent<BoxCollider>().enabled = false;
		var colours = Sprites("Mould_Colour", 7);
		// M1 to M6 and Col1 to Col6 share the same x, -1.5 then steps of 0.6 up to 1.5; the M
		// layers are children of the Mould and move with it, while the Col objects stay put and
		// all hold one shared colours array.
		for (int i = 1; i <= 6; i++) {
			Shrunk(Sprite("M" + i, -1.5f + 0.6f * (i - 1), -0.5f, mould));
			Obj("Col" + i, -1.5f + 0.6f * (i - 1), -0.5f).AddComponent<Part_Collision>().Myname = colours;
		}
		scene.Next = Button("Next", 8, -0.0814054f, scene, "Go_Next");
		Particles("Particle_1", "Particle_2", "Particle_3");
		Sounds("Click_Sound", "Piping_Sound", "Particle_Sound", "Clapping_Sound");
	}

	/// <summary>The Mould comes from the piping scene.</summary>
	static void Oven() {
		var scene = Obj("Scene4", 0, 0).AddComponent<Scene4>();
		scene.Indicator = Obj("Indicator", -6.02f, 0.3906453f);
		scene.Door = Button("Door", -0.8069801f, 0.4110218f, scene, "Click_Door");
		scene.Door.AddComponent<tk2dSprite>();
		// The door is both a button and a sprite animator whose default clip loops.
		scene.Door.AddComponent<tk2dSpriteAnimator>().DefaultClip = new tk2dSpriteAnimationClip { name = "Baking", loop = true };
		Button("Btn", 2.6f, 0.4f, scene, "Btn_Click");
		// The bar objects are children of BaseBar2, so hiding it hides them too.
		scene.BaseBar2 = Hidden(Obj("BaseBar2", 0, -2.6f));
		scene.BarBase = Obj("BarBase", 0, -2.6f, scene.BaseBar2).AddComponent<Image>();
		scene.Bar = Obj("Bar", 0, -2.6f, scene.BaseBar2).AddComponent<Image>();
		// An Image fills to 1 by default, so the bar is set to start empty.
		scene.Bar.fillAmount = 0;
		scene.Next = Button("Next", 8, 0.4110218f, scene, "Go_Next");
		Particles("Particle_1");
		Sounds("Click_Sound", "Click_Sound1", "Move_Sound", "Timer_Sound", "Clapping_Sound");
	}

	/// <summary>Panel1 holds the cups, Panel2 the covers, Panel3 the creams; Image2 holds the cream that fills.</summary>
	static void CupAndCream() {
		var scene = Obj("Scene5", 0, 0).AddComponent<Scene5>();
		var cups = scene.gameObject.AddComponent<Cup_Selection>();
		scene.Container = Obj("Container", -400, 0.3999634f);
		scene.Panel1 = Obj("Panel1", 0, 0);
		scene.Panel2 = Hidden(Obj("Panel2", 0, 0));
		scene.Panel3 = Hidden(Obj("Panel3", 0, 0));
		scene.Next = Button("Next", 8, -0.21f, scene, "Go_Next");
		// The chained assignment makes Cream, cups.Cream and cups.Image2 one hidden object, and
		// Img below it is hidden along with it.
		scene.Cream = cups.Cream = cups.Image2 = Hidden(Obj("Image2", 0, 0));
		scene.Img = Obj("Image", 0, 0, cups.Image2);
		scene.Img.AddComponent<Image>();
		cups.MyImag = Sprites("CR-", 10);
		cups.Cover = Sprite("Cover", 0, -0.99f);
		Sprite("Cup", 0, -0.5320147f);
		Sprite("CupShadow", 0, -0.8f);
		Obj("PipingBag", 748.3f, 189.1f);
		Particles("Particle_1", "Particle_2");
		Sounds("Cup_Click", "Pip_Sound", "Click_Sound");
	}

	/// <summary>Items are the topping panels of the four tabs; the toppings and the bite mask are templates.</summary>
	static void Toppings() {
		var scene = Obj("Scene6", 0, 0).AddComponent<Scene6>();
		// Select_Toppings shares this object with Scene6, so a message sent to it reaches both
		// scripts.
		scene.gameObject.AddComponent<Select_Toppings>();
		foreach (var name in new[] { "Cup", "Cover", "Cover2", "Cream" })
			Sprite(name, 0, 0);
		scene.Icons = Obj("Icons", -5, 0);
		// Only the first tab, Jellies, starts active.
		scene.Items = new[] { Obj("Jellies", -5, 0), Hidden(Obj("Sprinkles", -5, 0)), Hidden(Obj("Fruits", -5, 0)), Hidden(Obj("Candies", -5, 0)) };
		scene.Jally = Templates("Jelly", 4);
		scene.Sprin = Templates("Sprinkle", 4);
		scene.Fruit = Templates("Fruit", 4);
		scene.Candy = Templates("Candy", 4);
		// A single template yields Bite1, taken from the returned array.
		scene.EatMask = Templates("Bite", 1)[0];
		scene.Eat = Button("Eat", 6.121786f, 1.88803f, scene, "Click_Eat");
		scene.Replay1 = Button("Replay1", -7, 1.88803f, scene, "Replay2");
		scene.Home1 = Button("Home1", -7, 0.39f, scene, "Home2");
		scene.Rate1 = Button("Rate1", 7, 0.4f, scene, "Rate2");
		// This Next button is wired but stored in no field.
		Button("Next", 6.92f, -1.250183f, scene, "Go_Next");
		Obj("Parent", 0, 0);
		Particles("Particle_1", "Particle_2", "Particle_3");
		Sounds("Click_Sound", "Click_Sound2", "Click_Sound3", "Eat_Sound");
	}
}
