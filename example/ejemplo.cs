// Plays the engine's part for the game's scripts: builds the objects that they look up in the scenes
// "menu" and "basic", runs the frames and clicks the buttons that the command line names.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ejemplo {
	static string[] colores = { "red", "blue", "green", "yellow" };

	static void Main (string[] args) {
		start ();
		foreach (string arg in args) {
			Console.WriteLine (play (arg));
			if (Application.quitRequested) {
				break;
			}
		}
	}

	public static void start () {
		Engine.scenes = new List<(string name, Action build)> { ("menu", menu), ("basic", basic) };
		Engine.Load ("menu");
	}

	// A button's tag clicks that button, a whole number lets that many seconds pass and escape holds
	// that key for one frame.
	public static string play (string arg) {
		int segundos;
		if (int.TryParse (arg, out segundos)) {
			frames (segundos * 30);
		} else if (arg == "escape") {
			Input.keyDown = arg;
			frames (1);
			Input.keyDown = null;
		} else {
			GameObject boton = GameObject.FindWithTag (arg);
			if (boton == null) {
				return arg + ": no such button in " + Engine.loadedScene;
			}
			Input.mousePosition = boton.transform.position;
			Input.mouseButtonDown = true;
			frames (1);
			Input.mouseButtonDown = false;
			frames (1);
		}
		IEnumerable<string> textos = Engine.objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null).Select (t => t.tag + "=" + t.text);
		return arg + ": " + Engine.loadedScene + " | " + string.Join (" ", vistos ()) + " | " + string.Join (" ", textos);
	}

	// The names of the objects whose Renderer is enabled.
	public static IEnumerable<string> vistos () {
		return Engine.objects.Where (o => o.GetComponent<Renderer> ()?.enabled == true).Select (o => o.name);
	}

	static void frames (int n) {
		for (int i = 0; i < n; i++) {
			Engine.Frame (1 / 30f);
		}
	}

	static GameObject visible (string name, string tag, float x, float y) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.position = new Vector3 (x, y, 0);
		o.AddComponent<Renderer> ();
		return o;
	}

	static GameObject boton (string tag, float x, float y) {
		GameObject o = visible (tag, tag, x, y);
		o.AddComponent<Collider2D> ();
		o.AddComponent<AudioSource> ();
		o.AddComponent<clickButton> ();
		return o;
	}

	static void menu () {
		new GameObject ("preferencias").AddComponent<preferencias> ();
		new GameObject ("Panel").AddComponent<showHorse> ().allHorses = colores.Select (c => visible (c, c, 0, 2)).ToArray ();
		foreach (string tag in new[] { "apuesta", "money" }) {
			GameObject texto = new GameObject (tag);
			texto.tag = tag;
			texto.AddComponent<Text> ().text = "0";
		}
		string[] botones = { "left", "right", "menos", "mas", "ok", "restart" };
		for (int i = 0; i < botones.Length; i++) {
			boton (botones [i], 2 * i - 5, -3);
		}
	}

	static void basic () {
		GameObject fondo = new GameObject ("fondo");
		fondo.tag = "carrera";
		// The tile is a prefab, which is not an object of the scene.
		GameObject tile = visible ("fondo1", "Untagged", 0, 0);
		Engine.objects.Remove (tile);
		fondo.AddComponent<fondoa> ().fondo1 = tile;

		for (int i = 0; i < colores.Length; i++) {
			GameObject horse = visible (colores [i], colores [i], -6, 1.5f - 1.5f * i);
			horse.AddComponent<Collider2D> ();
			horse.AddComponent<caballo> ();
		}

		GameObject meta = visible ("meta", "carrera", 7.5f, -2.03f);
		meta.transform.localScale = new Vector3 (1.35f, 14.28f, 1);
		meta.AddComponent<AudioSource> ();
		meta.AddComponent<Collider2D> ();
		meta.AddComponent<meta> ();

		GameObject p = new GameObject ("preferencias");
		preferencias prefs = p.AddComponent<preferencias> ();
		prefs.audiowin = new GameObject ("audiowin").AddComponent<AudioSource> ();
		prefs.audioloose = new GameObject ("audioloose").AddComponent<AudioSource> ();

		// Behind the race until the podium, and large enough to be clicked anywhere.
		GameObject hall = boton ("hallfama", 0, 0);
		hall.transform.position = new Vector3 (0, 0, 1);
		hall.transform.localScale = new Vector3 (40, 20, 1);
		hall.GetComponent<Collider2D> ().enabled = false;
		hall.GetComponent<clickButton> ().go = p;

		foreach (string name in new[] { "menu", "medallaoro", "medallaplata", "medallabronce" }) {
			visible (name, "Untagged", 0, 3);
		}
		for (int i = 1; i <= 3; i++) {
			first marcador = new GameObject ("marcador" + i).AddComponent<first> ();
			marcador.allHorses = colores.Select (c => visible (c + i, c, 4 * i - 8, 0)).ToArray ();
			marcador.player = visible ("player" + i, "Untagged", 4 * i - 8, 1);
			foreach (GameObject o in marcador.allHorses.Append (marcador.player)) {
				o.GetComponent<Renderer> ().enabled = false;
			}
		}
	}
}
