/*
 * Lets the player pick a horse: pressButton forwards bet buttons to preferencias and turns left
 * and right into a wrapping index, and Update then swaps which horse renderer is visible and saves
 * its tag as the chosen horse.
 */
using UnityEngine;

public class showHorse : MonoBehaviour {
	public GameObject[] allHorses;
	private int actualHorse;
	private int newHorse;


	public GameObject go;

	// Use this for initialization
	void Start () {
		
		go = GameObject.Find ("preferencias");
		actualHorse = 0;
		newHorse = 0;
		// Starts at 1 so only the first horse stays visible.
		for (int i = 1; i < allHorses.Length; i++) {
			allHorses [i].GetComponent<Renderer> ().enabled = false;
		}
		PlayerPrefs.SetString ("horse", allHorses [0].tag);
	
	}
	
	// Update is called once per frame
	void Update () {
		if (actualHorse != newHorse) {
			allHorses [actualHorse].GetComponent<Renderer> ().enabled = false;
			actualHorse = newHorse;
			allHorses [actualHorse].GetComponent<Renderer> ().enabled = true;
			PlayerPrefs.SetString ("horse", allHorses [actualHorse].tag);
		}
	}

	public void pressButton(string args){
		switch (args) {
			  case "ok":
				go.SendMessage ("pressButton", "ok");
				break;
			case "mas":
				go.SendMessage ("mas", string.Empty);
				break;
			case "menos":
				go.SendMessage ("menos", string.Empty);
				break;	
				
			case "left":
				// Left from index 0 wraps to the last horse; right from the last wraps to 0.
				if (actualHorse == 0) {
					newHorse = allHorses.Length -1;
				} else {
					newHorse = actualHorse - 1;
				}
				break;

			case "right":
				if (actualHorse == allHorses.Length - 1) {
					newHorse = 0;
				} else {
					newHorse = actualHorse + 1;
				}
				break;
			    }
			}
}
