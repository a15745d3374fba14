/*
 * Keeps the money and bet shared across scenes through static fields and PlayerPrefs, and drives
 * the end of a race. In the betting scene Start loads money and binds the text labels, and mas,
 * menos and pressButton adjust, save or launch the bet. In the race scene a finish message settles
 * winnings via cambiarPasta and starts a timer; after RETARDOHALL seconds Update brings the hall
 * of fame forward, shows the medals, removes race objects and tells each marker which horse
 * placed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class preferencias : MonoBehaviour {
	public string apuestatag = "apuesta";
	public string moneytag = "money";
	public string resultadotag = "resultado";
	public static float RETARDOHALL = 5;
	public static float SEGUNDO = 1f;

	public	int tiempoactual;
	public float segundoActual;
	
	public int INITIAL_MONEY = 1000;
	public int OTHERPLAYERS = 100;
	public int INCREMENT_MONEY = 100;
	/// <summary>
	/// Static, so the value survives scene loads while this component is recreated.
	/// </summary>
	public static int money;
	public static int apuesta;
	string caballo; 

	private bool fincarrera;

	private Text textoapuesta;
	private Text textomoney;

	public AudioSource audiowin;
	public AudioSource audioloose;

	public GameObject hall;
	public GameObject marcador1;
	public GameObject marcador2;
	public GameObject marcador3;

	// Use this for initialization
	void Start () {
		fincarrera = false;
		if (Application.loadedLevel == 0) {
			GameObject o = GameObject.FindWithTag (apuestatag);
			textoapuesta = o.GetComponent<Text> ();

			GameObject m = GameObject.FindWithTag (moneytag);
			textomoney = m.GetComponent<Text> ();
			textomoney.text = money + "";
			// With no saved balance the player starts at INITIAL_MONEY.
			if (!PlayerPrefs.HasKey (moneytag)) {
				money = INITIAL_MONEY;
				textomoney.text = money + "";
			} else {
				money = PlayerPrefs.GetInt (moneytag);
				textomoney.text = money + "";
			}

			if (PlayerPrefs.HasKey ("horse")) {
				caballo = PlayerPrefs.GetString ("horse");
			}

			apuesta = 0;
		} else if (Application.loadedLevel == 1) {
			hall = GameObject.FindWithTag ("hallfama");
			marcador1 = GameObject.Find ("marcador1");
			marcador2 = GameObject.Find ("marcador2");
			marcador3 = GameObject.Find ("marcador3");

		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("escape")) {
			Application.Quit ();
		}

		if (fincarrera) {
			segundoActual += SEGUNDO * Time.deltaTime;

			if (segundoActual >= RETARDOHALL) {
				Vector3 position = hall.transform.position;
				// Sets the hall's z to -2.1 and only then enables its collider, so it takes no
				// clicks before the delay ends.
				position.z = -2.1f;
				hall.transform.position = position;

				hall.GetComponent<Collider2D> ().enabled = true;

				GameObject.Find ("menu").GetComponent<Renderer> ().enabled = true;
				GameObject.Find ("medallaoro").GetComponent<Renderer> ().enabled = true;
				GameObject.Find ("medallaplata").GetComponent<Renderer> ().enabled = true;
				GameObject.Find ("medallabronce").GetComponent<Renderer> ().enabled = true;

				// Cleared here so this block runs once per finish.
				fincarrera = false;

				DestroyCarreraAllObjects ();

				marcador1.SendMessage ("setHorse", PlayerPrefs.GetString ("first"));
				marcador2.SendMessage ("setHorse", PlayerPrefs.GetString ("second"));
				marcador3.SendMessage ("setHorse",  PlayerPrefs.GetString ("third"));




			}
		}
	}

	public void mas(string args){
		// Each press moves INCREMENT_MONEY from money to the bet, only when enough money remains:
		// 150 money and 0 bet become 50 and 100, and a second press does nothing.
		if (money >= INCREMENT_MONEY) {
			apuesta += INCREMENT_MONEY;
			money -= INCREMENT_MONEY;
		}
		textoapuesta.text = apuesta + "";
		textomoney.text = money + "";
	}

	public void menos(string args){
		if (apuesta >= INCREMENT_MONEY) {
			apuesta -= INCREMENT_MONEY;
			money += INCREMENT_MONEY;
		}

		textoapuesta.text = apuesta + "";
		textomoney.text = money + "";
	}

	public void pressButton(string args){

		Debug.Log ("buttonpressed" + args);
		switch (args) {
			       case "restart":
						Debug.Log ("restart");
						PlayerPrefs.SetInt (moneytag, INITIAL_MONEY);
						money = INITIAL_MONEY;
						apuesta = 0;
						PlayerPrefs.SetInt (apuestatag, 0);
						textomoney.text = string.Empty + INITIAL_MONEY;
						textoapuesta.text = apuesta + "";
				break;
			       case "ok":
				// A race starts only with a positive bet; the reduced money and the bet are saved
				// first, and cambiarPasta later reloads the money from that save.
				if (apuesta > 0) {

					PlayerPrefs.SetInt (moneytag, money);
					PlayerPrefs.SetInt (apuestatag, apuesta);
					SceneManager.LoadScene ("basic");
				}
				break;

			case "finish":
				Debug.Log ("Player: " + PlayerPrefs.GetString("horse")+ " Finish = 1" + PlayerPrefs.GetString ("first") + " 2: " + PlayerPrefs.GetString ("second") + " 2: " + PlayerPrefs.GetString ("second") + " 3: " + PlayerPrefs.GetString ("third") + " 4: " + PlayerPrefs.GetString ("four"));
				if (PlayerPrefs.GetString("horse") == PlayerPrefs.GetString ("first") ) {
					audiowin.Play();
				} 

				else if (PlayerPrefs.GetString("horse") == PlayerPrefs.GetString ("four") ) {
					audioloose.Play();
				} 
				cambiarPasta ();
				fincarrera = true;
				break;
			    }
	}

	private void DestroyCarreraAllObjects(){
		GameObject [] objetos = GameObject.FindGameObjectsWithTag ("carrera");
		foreach (GameObject objeto in objetos) {
			Destroy (objeto);
		}
	}

	public void cambiarPasta(){

		// Money is reloaded from the balance saved after the bet was taken, then the static
		// apuesta adds a payout by place: 200 saved and a bet of 100 give 500 for first, 400 for
		// second, 300 for third, and stay 200 otherwise.
		money = PlayerPrefs.GetInt (moneytag);
		int apuestaGuardada = PlayerPrefs.GetInt (apuestatag);

		if (PlayerPrefs.GetString("horse") == PlayerPrefs.GetString ("first") ) {
			money += apuesta * 3;
			PlayerPrefs.SetInt (moneytag, money);
		} else {
			if (PlayerPrefs.GetString("horse") == PlayerPrefs.GetString ("second") ) {
				money += apuesta * 2;
				PlayerPrefs.SetInt (moneytag, money);
			} else {
				if (PlayerPrefs.GetString("horse") == PlayerPrefs.GetString ("third") ) {
					money += apuesta;
					PlayerPrefs.SetInt (moneytag, money);
				}  
			}
		}	

	}
}
