/*
 * Drives the game through ejemplo.play with button tags and second counts, then checks the
 * resulting texts, PlayerPrefs values, loaded scene and rendered objects. xUnit builds a new
 * instance for each test, and its constructor clears PlayerPrefs and reloads the menu, so every
 * test starts from the same state. The race tests bet through carrera and pin the horses, so the
 * finishing order follows from the x values they are given.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static: PlayerPrefs, the loaded scene, preferencias.money and apuesta.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game as the example's command line does, from a fresh player in the menu.
public class juego {
	static string[] colores = { "red", "blue", "green", "yellow" };

	public juego () {
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.LinuxPlayer;
		// Engine.Load clears the objects and colliders of any earlier test, but Input and
		// Application.quitRequested are static and are not reset here.
		ejemplo.start ();
	}

	static void jugar (params string[] args) {
		foreach (string arg in args) {
			ejemplo.play (arg);
		}
	}

	static string texto (string tag) {
		return GameObject.FindWithTag (tag).GetComponent<Text> ().text;
	}

	static bool visto (string name) {
		return ejemplo.vistos ().Contains (name);
	}

	// Bets 200 on red, the first horse, then holds each horse, in colour order, at these x.
	static void carrera (params float[] xs) {
		jugar ("mas", "mas", "ok");
		for (int i = 0; i < colores.Length; i++) {
			GameObject horse = GameObject.Find (colores [i]);
			// Engine.Frame calls Update only on enabled scripts, so the horse stays at the x set
			// below for the rest of the race.
			horse.GetComponent<caballo> ().enabled = false;
			horse.transform.position = new Vector3 (xs [i], horse.transform.position.y, 0);
		}
	}

	static string[] llegada () {
		// A place that was never recorded reads as the empty string.
		return new[] { "first", "second", "third", "four" }.Select (PlayerPrefs.GetString).ToArray ();
	}

	// The menu

	[Fact]
	public void rightAndLeftChooseTheHorseAndLeftWrapsFromTheFirst () {
		jugar ("right");
		Assert.Equal ("blue", PlayerPrefs.GetString ("horse"));
		// From blue, one left gives red and a second wraps to the last colour, yellow.
		jugar ("left", "left");
		Assert.Equal ("yellow", PlayerPrefs.GetString ("horse"));
		Assert.Equal (new[] { "yellow" }, ejemplo.vistos ().Intersect (colores));
	}

	[Fact]
	public void masAndMenosMove100BetweenMoneyAndStakeWithinTheirLimits () {
		jugar ("mas", "mas", "menos");
		Assert.Equal (("100", "900"), (texto ("apuesta"), texto ("money")));
		jugar ("menos", "menos");
		Assert.Equal (("0", "1000"), (texto ("apuesta"), texto ("money")));
		// From a stake of 0, ten presses already reach 1000; the eleventh checks that the stake
		// stops there.
		for (int i = 0; i < 11; i++) {
			jugar ("mas");
		}
		Assert.Equal (("1000", "0"), (texto ("apuesta"), texto ("money")));
	}

	[Fact]
	public void restartPutsTheMoneyBackTo1000 () {
		jugar ("mas", "restart");
		Assert.Equal ("1000", texto ("money"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("money"));
		// The stake goes with the old money, so lowering it afterwards adds nothing.
		jugar ("menos");
		Assert.Equal (("0", "1000"), (texto ("apuesta"), texto ("money")));
	}

	[Fact]
	public void okStartsTheRaceOnlyWithAStake () {
		jugar ("ok");
		Assert.Equal ("menu", Engine.loadedScene);
		jugar ("mas", "mas", "ok");
		Assert.Equal ("basic", Engine.loadedScene);
		// Two steps of 100 move 200 out of the starting 1000.
		Assert.Equal ((800, 200), (PlayerPrefs.GetInt ("money"), PlayerPrefs.GetInt ("apuesta")));
	}

	[Fact]
	public void escapeQuits () {
		// Set by hand because the static flag survives from earlier tests.
		Application.quitRequested = false;
		jugar ("escape");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void onAndroidOnlyATouchThatBeginsOnAButtonPressesIt () {
		Application.platform = RuntimePlatform.Android;
		ejemplo.start ();
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved }) {
			// The Began touch at the mas button adds 100; the Moved touch at the same spot adds
			// nothing, so the stake is 100 rather than 200.
			Input.touches = new[] { new Touch { phase = phase, position = GameObject.FindWithTag ("mas").transform.position } };
			Engine.Frame (1 / 30f);
		}
		// Input is static, so leftover touches would press buttons in later tests.
		Input.touches = new Touch [0];
		Assert.Equal ("100", texto ("apuesta"));
	}

	// The race

	[Fact]
	public void theHorsesRunRightToTheirTargetThenBackLeft () {
		jugar ("mas", "ok", "1");
		caballo[] horses = colores.Select (c => GameObject.Find (c).GetComponent<caballo> ()).ToArray ();
		foreach (caballo c in horses) {
			Assert.Equal (c.maxX * c.velocity / 100, c.position);
			// Horses start at x -6; the upper bound allows one step past the target.
			Assert.InRange (c.transform.position.x, -5.99f, c.position + c.increment);
		}
		// 90 seconds is 2700 frames of 1/30 s.
		jugar ("90");
		Assert.All (horses, c => Assert.True (c.transform.position.x <= c.minX));
	}

	[Fact]
	public void theBackgroundTilesScrollLeftAndOnePast36JumpsBackTo18 () {
		jugar ("mas", "ok");
		GameObject[] tiles = Engine.objects.Where (o => o.name.StartsWith ("fondo1")).ToArray ();
		// One second (30 frames) moves each tile 0.1 to the left, so -35.99 passes -36 and the
		// tile reappears just under 18.
		tiles [0].transform.position = new Vector3 (-35.99f, 0, 0);
		float[] antes = tiles.Select (t => t.transform.position.x).ToArray ();
		jugar ("1");
		Assert.Equal (3, tiles.Length);
		Assert.InRange (tiles [0].transform.position.x, 17.9f, 18f);
		Assert.Equal (antes [1] - 0.1f, tiles [1].transform.position.x, 3);
		Assert.Equal (antes [2] - 0.1f, tiles [2].transform.position.x, 3);
	}

	[Fact]
	public void theFinishLineWaits35SecondsThenRecordsTheHorsesInTheOrderTheyCross () {
		carrera (0, 4, -2, 2);
		GameObject meta = GameObject.Find ("meta");
		jugar ("34");
		Assert.Equal (7.5f, meta.transform.position.x);
		jugar ("4");
		Assert.True (meta.transform.position.x < 7.5f);
		// Horses cross in descending x order: blue at 4, yellow at 2, red at 0, green at -2.
		Assert.Equal (new[] { "blue", "yellow", "red", "green" }, llegada ());
		Assert.True (GameObject.Find ("preferencias").GetComponent<preferencias> ().segundoActual > 0);
	}

	[Fact]
	public void aHorseThatReachesTheLineBeforeItMovesKeepsItsFirstPlace () {
		// Red at 6.5 already overlaps the line at 7.5, whose half-widths sum to 1.175, so its
		// trigger fires during the first second.
		carrera (6.5f, 4, -2, 2);
		jugar ("1");
		GameObject.Find ("red").transform.position = new Vector3 (3, 1.5f, 0);
		jugar ("40");
		Assert.Equal (new[] { "red", "blue", "yellow", "green" }, llegada ());
	}

	[Theory]
	[InlineData (4, 1400, true, false)]
	[InlineData (2, 1200, false, false)]
	[InlineData (0, 1000, false, false)]
	[InlineData (-2, 800, false, true)]
	public void theStakeComesBackTimesThreeTwoOneOrNoneByThePlayersPlace (float x, int money, bool win, bool loose) {
		// After the bet, money is 800 and the stake is 200. Red at 4 leads the others at 3, 1 and
		// -1, giving 800 + 3 × 200 = 1400; at -2 it is last and gets nothing back, leaving 800.
		carrera (x, 3, 1, -1);
		jugar ("40");
		preferencias prefs = GameObject.Find ("preferencias").GetComponent<preferencias> ();
		Assert.Equal (money, PlayerPrefs.GetInt ("money"));
		Assert.Equal ((win, loose), (prefs.audiowin.isPlaying, prefs.audioloose.isPlaying));
	}

	[Fact]
	public void fiveSecondsAfterTheFinishThePodiumShowsTheFirstThree () {
		carrera (0, 4, -2, 2);
		jugar ("40");
		GameObject hall = GameObject.FindWithTag ("hallfama");
		Assert.Equal (1, hall.transform.position.z);
		jugar ("2");
		Assert.Equal (-2.1f, hall.transform.position.z);
		Assert.True (hall.GetComponent<Collider2D> ().enabled);
		// Only fondo and meta carry that tag.
		Assert.Empty (GameObject.FindGameObjectsWithTag ("carrera"));
		Assert.All (new[] { "menu", "medallaoro", "medallaplata", "medallabronce" }, name => Assert.True (visto (name)));
		// Names ending in a digit are the podium copies; player3 marks red, the bet horse, in
		// third place.
		Assert.Equal (new[] { "blue1", "yellow2", "red3", "player3" }, ejemplo.vistos ().Where (name => char.IsDigit (name [name.Length - 1])));
	}

	[Fact]
	public void aClickOnTheHallGoesBackToTheMenuWithTheSettledMoney () {
		carrera (4, 2, 0, -2);
		// The hall's collider starts disabled, so this click does nothing.
		jugar ("hallfama");
		Assert.Equal ("basic", Engine.loadedScene);
		jugar ("45", "hallfama");
		Assert.Equal ("menu", Engine.loadedScene);
		Assert.Equal ("1400", texto ("money"));
	}
}
