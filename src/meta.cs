using UnityEngine;

/// <summary>
/// Finish line of the race: it stays still until the race time passes, then slides left, and
/// records the finishing order as horses cross it.
/// </summary>
public class meta : MonoBehaviour {
	public GameObject metaObject;
	public static float TIEMPOCARRERA = 35.0f;
	public static float SEGUNDO = 1.0f;
	private float posX = 7.5f;
	private float posY = -2.03f;
	private float scaleX = 1.35f;

	private float scaleY = 14.28f;
	private float scaleZ = 1.0f;
	private float posZ;

	public float velocity = 7.1f;
	public float segundoActual;

	public string first;
	public string second;
	public string third;
	public string four;

	public GameObject go;

	// Use this for initialization
	void Start () {
		first = string.Empty;
		second = string.Empty;
		third = string.Empty;
		four = string.Empty;
		metaObject = GameObject.Find ("meta");
		metaObject.GetComponent<Renderer> ().enabled = false;
		metaObject.GetComponent<Renderer> ().enabled = true;

		go = GameObject.Find ("preferencias");

		GameObject.Find ("menu").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("medallaoro").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("medallaplata").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("medallabronce").GetComponent<Renderer> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		segundoActual += SEGUNDO * Time.deltaTime;
		// Before 35 seconds of game time the line never moves; only the fastest horses reach it.
		if (segundoActual >= TIEMPOCARRERA) {
			moveMeta ();
		}
	}

	public void moveMeta(){
		
		Vector3 position = this.transform.position;
		position.x -= Time.deltaTime * velocity;
		transform.position = position;
		Debug.Log ("f: " + first + " s" + second + " 3: " + third);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		gameObject.GetComponent<AudioSource> ().Play ();
		// A horse can reach the line before it moves and cross it again: it keeps its first place.
		if (other.tag == first || other.tag == second || other.tag == third) {
			return;
		}
		// Slots fill in crossing order, so the first tag seen becomes first; any horse crossing
		// after four are filled is ignored.
		if (first == string.Empty) {
			first = other.tag;
			PlayerPrefs.SetString ("first", other.tag);
		} else if (second == string.Empty) {
			second = other.tag;
			PlayerPrefs.SetString ("second", other.tag);
		} else if (third == string.Empty) {
			third = other.tag;
			PlayerPrefs.SetString ("third", other.tag);
		} else if (four == string.Empty) {
			four = other.tag;
			PlayerPrefs.SetString ("four", other.tag);
			// The race only ends once a fourth horse crosses; with fewer horses "finish" is never
			// sent.
			go.SendMessage ("pressButton", "finish");

		}
	}
}
