/*
 * Reveals result markers: setHorse enables the renderer of each horse in allHorses whose tag
 * equals the given name, and of the player marker when that name matches the stored horse choice.
 */
using UnityEngine;

public class first : MonoBehaviour {
public	GameObject player;
public GameObject[] allHorses;
	private string showHorse;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void showFirst(){

	}

	public void setPlayer(string args){
		switch (args) {
		case "yes": 
				player.GetComponent<Renderer> ().enabled = true;
			break;
			}
	}

	public void setHorse(string args){

		Debug.Log ("getHorse: " + args);
		// The red case and the default run identical loops, so every tag takes the same path, and
		// all horses sharing that tag are shown.
		switch (args) {
			case "red":
				for (int i = 0; i < allHorses.Length; i++) {
					if (allHorses[i].tag == args){
						allHorses [i].GetComponent<Renderer> ().enabled = true;
						if (PlayerPrefs.GetString ("horse") == args) {
							player.GetComponent<Renderer> ().enabled = true;
						}
					}
				}
				break;

		default:
				for (int i = 0; i < allHorses.Length; i++) {
					if (allHorses[i].tag == args){
						allHorses [i].GetComponent<Renderer> ().enabled = true;
						if (PlayerPrefs.GetString ("horse") == args) {
							player.GetComponent<Renderer> ().enabled = true;
						}
					}
				}
				break;
			
		}

	}
}
