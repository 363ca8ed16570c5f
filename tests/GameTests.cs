/*
 * Drives the game through the text player: each test starts a scene, feeds commands joined into
 * one line-per-command reader, captures all console output, then checks that printed lines appear
 * in order or a given number of times, or reads GameManager fields afterwards. Some tests set
 * GameManager colour or selection fields before playing, because later scenes read what earlier
 * ones would have stored there. The Admob test skips the player and calls the listener proxy's
 * Invoke directly.
 */
using System;
using System.IO;
using System.Linq;
using admob;
using Xunit;

// The engine stand-in holds one static scene, and GameManager one instance: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Read after Play returns, so these fields hold whatever the last played scene left in them.
	/// </summary>
	static GameManager Game => GameManager.Instance;

	/// <summary>Starts the player in that scene, types the commands and returns what it printed.</summary>
	static string Play(int scene, params string[] commands) {
		var printed = new StringWriter();
		var console = Console.Out;
		// Everything the player writes to the console lands in printed from here until the finally
		// block.
		Console.SetOut(printed);
		try {
			Player.Play(scene, new StringReader(string.Join("\n", commands)));
		} finally {
			// Restored in finally so a throwing Play does not leave later tests writing into this
			// test's buffer.
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>Each line starts a printed line, in this order.</summary>
	static void InOrder(string printed, params string[] lines) {
		// Matching is by prefix, so an expected line may stop partway, as "Next active=True
		// position=(8.00" checks only the x coordinate.
		var all = printed.Split('\n');
		int at = 0;
		foreach (var line in lines) {
			while (at < all.Length && !all[at].StartsWith(line))
				at++;
			Assert.True(at < all.Length, "missing or out of order: " + line + "\n" + printed);
			// Steps past the matched line so it cannot satisfy the next expected line too; two
			// expected "particles Particle_Drop" lines need two printed ones.
			at++;
		}
	}

	/// <summary>
	/// Unlike InOrder, this needs the whole printed line to equal the text exactly.
	/// </summary>
	static int Count(string printed, string line) => printed.Split('\n').Count(l => l == line);

	static string[] Repeat(string command, int times) => Enumerable.Repeat(command, times).ToArray();

	class Listener : IAdmobListener {
		/// <summary>
		/// Keeps only the most recent event, as type, event and parameter joined by slashes.
		/// </summary>
		public string heard;

		public void onAdmobEvent(string adtype, string eventName, string paramString) => heard = adtype + "/" + eventName + "/" + paramString;
	}

	[Fact]
	public void AJavaCallOfOnAdmobEventReachesTheListener() {
		var listener = new Listener();

		// Reaches the listener by method name and an argument array, the way a call arriving
		// through the proxy would.
		new AdmobListenerProxy(listener).Invoke("onAdmobEvent", new object[] { "banner", AdmobEvent.onAdLoaded, "x" });

		Assert.Equal("banner/onAdLoaded/x", listener.heard);
	}

	[Fact]
	public void TheMenuStartsTheMusicOnceAndPlayLoadsTheBatter() {
		var printed = Play(0, "wait 5", "click Play", "wait 1", "key Escape", "wait 4");

		InOrder(printed, "sound Bg_Sound", "sound Click_Sound", "scene 1", "scene 0");
		// The menu is shown twice, at the start and after Escape from scene 1, yet the background
		// sound must start only once.
		Assert.Equal(1, Count(printed, "sound Bg_Sound"));
	}

	[Fact]
	public void ThePolicyButtonOpensItsLinkAndEscapeQuits() {
		var printed = Play(0, "click Policy", "wait 1", "key Escape", "show Play");

		InOrder(printed, "url http://www.bellelix.example/privacy-policy.htm", "quit");
		// Nothing may print after quit, so the trailing "show Play" must produce no output.
		Assert.EndsWith("quit\n", printed);
	}

	[Fact]
	public void EachIngredientPoursInTurnAndTheStirBringsNext() {
		var printed = Play(1, "wait 1", "drag Powder 0 0", "wait 6", "drag Butterbg 0 0", "wait 5", "drag Sugar 0 0", "wait 4",
			"drag Salt 0 0", "wait 4", "drag Flour 0 0", "wait 6", "drag Egg1 0 0", "wait 3", "show Egg1", "drag Milk 0 0", "wait 6",
			"drag Spoon 0 0 60", "drag Spoon 0 0 40 300", "show Next", "drag Spoon 0 0 300", "wait 1", "show Next", "click Next", "wait 1");

		// The first check of Next finds it at x 8.00 after a partial stir; only after the last
		// stir drag does it print at 3.86, followed by the ad and the load of scene 2.
		InOrder(printed, "particles Particle_Flour", "particles Particle_Butter", "particles Particle_Sugar", "particles Particle_Salt",
			"particles Particle_Flour1", "sound Egg_Sound", "Egg1 active=True position=(7.00, 1.30, 0.00) scale=(1.00, 1.00, 1.00) sprite=B-EGG-2",
			"particles Particle_Milk", "sound Mixing_Sound", "Next active=True position=(8.00", "sound Clapping_Sound",
			"Next active=True position=(3.86, -0.12", "ad interstitial", "scene 2");
	}

	[Fact]
	public void AnIngredientDroppedOutsideTheBowlGoesBackAndPoursNothing() {
		var printed = Play(1, "wait 1", "drag Powder 4 2", "show Powder", "wait 6", "show Butterbg");

		// The dropped Powder returns to (3.38, -0.53), and Butterbg still sits at x 7.00 six
		// seconds later, so no pour advanced the sequence.
		InOrder(printed, "Powder active=True position=(3.38, -0.53, 0.00)", "Butterbg active=True position=(7.00, -0.53, 0.00)");
		Assert.DoesNotContain("particles", printed);
	}

	[Fact]
	public void TwoStirredBowlsOfColourShowNextAndLockTheirBottles() {
		var printed = Play(2, "click C3", "wait 6", "drag Sp1 0 0 60 300", "show Mix_Color", "drag Sp1 0.5 0 300", "show Mix_Color", "wait 1.5", "show Next", "click C3",
			"click C5", "wait 6", "drag Sp1 0 0 340", "wait 2", "show Next", "click Next", "wait 1");

		InOrder(printed, "particles Particle_Drop", "Mix_Color active=True position=(0.00, -0.50, 0.00) scale=(1.00, 1.00, 1.00) sprite=G3 alpha=0.18",
			"Mix_Color active=True position=(0.00, -0.50, 0.00) scale=(1.00, 1.00, 1.00) sprite=G3 alpha=1.00",
			"Next active=True position=(8.00", "particles Particle_Drop", "Next active=True position=(4.34, 2.77", "scene 3");
		Assert.Equal(2, Count(printed, "particles Particle_Drop"));
		// Only the two clicked bottles, C3 and C5, end up recorded as 1.
		Assert.Equal(new[] { 0, 0, 1, 0, 1, 0, 0 }, new[] { Game.Color1, Game.Color2, Game.Color3, Game.Color4, Game.Color5, Game.Color6, Game.Color7 });
	}

	static void PickColours(params int[] picked) {
		// Clears every pick first so colours left by an earlier test do not leak in.
		Game.Color1 = Game.Color2 = Game.Color3 = Game.Color4 = Game.Color5 = Game.Color6 = Game.Color7 = 0;
		foreach (int colour in picked)
			typeof(GameManager).GetField("Color" + colour).SetValue(Game, 1);
	}

	[Fact]
	public void PickedBagsArePackedAndPipingAllSixMouldsTakesTheMouldToTheOven() {
		PickColours(2, 6);

		// One bag is dragged onto the moulds, then each of the six moulds is hit with the value
		// 51.
		var printed = Play(3, new[] { "show Color2", "show Color6", "show Color1", "drag Color6 0 -0.5" }
			.Concat(Enumerable.Range(1, 6).Select(i => $"hit Col{i} 51"))
			.Concat(new[] { "show M6", "wait 1", "click Next", "wait 1", "show Mould" }).ToArray());

		InOrder(printed, "ad chartboost", "Color2 active=True position=(-5.20, 2.40", "Color6 active=True position=(-5.20, 1.60",
			"Color1 active=False", "particles Stream6", "sound Clapping_Sound", "M6 active=True position=(1.50, -0.50, 0.00) scale=(1.02, 1.02, 0.00) sprite=Mould_Colour6",
			"scene 4", "Mould active=True position=(-7.41, -0.84");
		// After all six hits the colour count reads 6.
		Assert.Equal(6, Game.Color_Num);
	}

	[Fact]
	public void EachHitGrowsItsOwnMouldUntilFullAndNextWaitsForAllSix() {
		PickColours(1);

		// Only Col1 is hit before the checks; Col2 to Col5 follow, and Col6 is never hit, so Next
		// must stay at x 8.00.
		var printed = Play(3, new[] { "drag Color1 0 -0.5", "hit Col1 60", "show M1", "show M2", "state" }
			.Concat(Enumerable.Range(2, 4).Select(i => $"hit Col{i} 60")).Concat(new[] { "wait 1", "show Next" }).ToArray());

		InOrder(printed, "M1 active=True position=(-1.50, -0.50, 0.00) scale=(1.02, 1.02", "M2 active=True position=(-0.90, -0.50, 0.00) scale=(0.00, 0.00",
			"check=False", "Next active=True position=(8.00");
		// The state dump taken after the first hit must contain this exact pair of flags.
		Assert.Contains(" Fill1=False Fill2=True ", printed);
		Assert.Equal(new[] { false, false, false, false, false, true }, new[] { Game.Fill1, Game.Fill2, Game.Fill3, Game.Fill4, Game.Fill5, Game.Fill6 });
	}

	[Fact]
	public void EscapeGoesBackAScene() {
		Assert.Contains("scene 0", Play(1, "key Escape"));
		Assert.Contains("scene 1", Play(2, "key Escape"));
		// Scene 2 has no Mould, so the show after Escape from scene 3 prints an error.
		InOrder(Play(3, "key Escape", "show Mould"), "scene 2", "error: show Mould");
		// Going back from scene 4 reloads scene 3 with the mould at its starting place.
		InOrder(Play(3, "call Scene3 Go_Next", "wait 1", "key Escape", "wait 1", "show Mould"), "scene 4", "scene 3", "Mould active=True position=(0.00, -0.50");
		// A held Escape goes back one scene, not on through the scenes that load under it.
		foreach (var (scene, beyond) in new[] { (1, "quit"), (2, "scene 0"), (3, "scene 1"), (4, "scene 2") })
			Assert.DoesNotContain(beyond, Play(scene, "key Escape 10"));
	}

	[Fact]
	public void TheOvenBakesOnlyOnceTheMouldIsInAndNextLeavesItBehind() {
		// The first Btn click comes before the mould is dragged in and must leave the bar at fill
		// 0; the second, after the drag, fills it to 1.
		var printed = Play(3, "call Scene3 Go_Next", "wait 1", "click Btn", "wait 1", "show Bar", "click Door", "wait 1.5",
			"drag Mould -0.7 0.4", "wait 1", "click Btn", "wait 9", "show Bar", "show Next", "click Next", "wait 1", "show Mould");

		InOrder(printed, "scene 4", "Bar active=False position=(0.00, -2.60, 0.00) scale=(1.00, 1.00, 1.00) sprite= fill=0.00", "sound Move_Sound",
			"sound Timer_Sound", "Bar active=True position=(0.00, -2.60, 0.00) scale=(1.00, 1.00, 1.00) sprite= fill=1.00",
			"Next active=True position=(4.18, 0.41", "sound Click_Sound1", "scene 5", "error: show Mould");
	}

	[Fact]
	public void CupCoverAndCreamPicksLandAndTheCreamFillsWhilePiping() {
		var printed = Play(5, "call Scene5 SelectOne 3", "wait 1", "show Cup", "click Next", "show Panel1", "show Panel2",
			"call Scene5 Select_Cover 23", "wait 1", "show Cover", "click Next", "show Panel3", "call Scene5 Select_Cream 4",
			"call Scene5 Fill_It", "wait 2", "call Scene5 Stop_It", "wait 1", "show Image", "call Scene5 Fill_It", "wait 5",
			"show Image", "show Next", "click Next", "wait 1");

		InOrder(printed, "Cup active=True position=(0.00, -0.53, 0.00) scale=(1.00, 1.00, 0.00) sprite=C3", "Panel1 active=False",
			"Panel2 active=True", "Cover active=True position=(0.00, -0.86, 0.00) scale=(1.00, 1.00, 0.00) sprite=L (23)",
			"Panel3 active=True", "sound Pip_Sound", "Image active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=CR-4 fill=0.36",
			"Image active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=CR-4 fill=1.00", "Next active=True position=(2.67, 2.50",
			"scene 6");
		// Tuple equality checks all three stored picks in one assertion.
		Assert.Equal((3, 23, 4), (Game.CupSelect, Game.Select_Cover, Game.Select_Cream));
	}

	[Fact]
	public void FourToppingKindsBringEatAndTheFifteenthBiteShowsTheEndButtons() {
		(Game.CupSelect, Game.Select_Cover, Game.Select_Cream) = (3, 23, 4);

		// These picks stand in for what scenes 3 and 5 would have stored; scene 6 shows them as
		// its Cup, Cover and Cream sprites.
		var printed = Play(6, new[] { "show Cup", "show Cover", "show Cream", "call Scene6 Select_Toppings1 2", "show Jellies", "show Sprinkles",
			"call Scene6 Select_Sprincle 2", "tap 3 0", "tap 0 0", "call Scene6 Select_Jalies 1", "tap 0.5 0.5", "call Scene6 Select_Fruits 3",
			"tap -0.5 0.5", "wait 1", "show Next", "call Scene6 Select_Candt 4", "tap 0.5 -0.5", "wait 1", "show Next", "show Sprinkle2(Clone)",
			"click Next", "wait 1", "show Eat", "click Eat" }
			.Concat(Repeat("tap 0 0", 14)).Concat(new[] { "wait 2", "show Replay1", "tap 0 0", "wait 2", "show Replay1", "show Home1", "show Rate1",
			"click Rate1", "wait 1", "click Replay1", "wait 1" }).ToArray());

		InOrder(printed, "ad video", "Cup active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=C3", "Cover active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=L (23)",
			"Cream active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) sprite=CR-4", "Jellies active=False", "Sprinkles active=True",
			"Next active=True position=(6.92", "Next active=True position=(2.92, -1.25", "Sprinkle2(Clone) active=True position=(0.00, 0.00",
			"Eat active=True position=(3.12, 1.89", "sound Eat_Sound", "Replay1 active=True position=(-5.96, 1.89", "Replay1 active=True position=(-3.87, 1.89",
			"Home1 active=True position=(-3.87, 0.39", "Rate1 active=True position=(3.62, 0.40", "url https://play.google.com/store/apps/details?id=com.example.rainbow.cup.cake",
			"scene 1");
		// Exactly four of this click sound across the whole run.
		Assert.Equal(4, Count(printed, "sound Click_Sound3"));
	}

	[Fact]
	public void EachToppingPickArmsItsOwnKindAloneAndATabDisarmsAll() {
		var picks = new[] { "Select_Jalies", "Select_Sprincle", "Select_Fruits", "Select_Candt" };
		for (int pick = 0; pick < 4; pick++) {
			// Each Play starts scene 6 afresh, with a single pick of one kind.
			Play(6, $"call Scene6 {picks[pick]} 2");

			// The picked kind's flag reads false and the other three true; Select yields a bool
			// sequence compared element by element with the array.
			Assert.Equal(Enumerable.Range(0, 4).Select(kind => kind != pick), new[] { Game.Create_Jallies, Game.Create_Sprincle, Game.Create_Fruit, Game.Create_Candy });

			Play(6, $"call Scene6 {picks[pick]} 2", "call Scene6 Select_Toppings1 3");

			// After the tab call every one of the four flags reads true, whichever kind was
			// picked.
			Assert.True(Game.Create_Jallies && Game.Create_Sprincle && Game.Create_Fruit && Game.Create_Candy);
		}
	}

	[Fact]
	public void EatClearsEveryEarlierBite() {
		// Three bites leave at least one Bite1 clone; clicking Eat again must remove it, so the
		// second show prints an error.
		var printed = Play(6, new[] { "call Scene6 Go_Next", "wait 1", "click Eat" }.Concat(Repeat("tap 0 0", 3))
			.Concat(new[] { "show Bite1(Clone)", "click Eat", "show Bite1(Clone)" }).ToArray());

		InOrder(printed, "Bite1(Clone) active=True", "error: show Bite1(Clone)");
	}
}
