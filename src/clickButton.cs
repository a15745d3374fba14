/*
 * Turns a tap or left click that lands on this object's 2D collider into a button press: Update
 * converts the screen point to world space, and touch sends the object's tag as pressButton to the
 * Panel and preferencias objects, then plays its sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clickButton : MonoBehaviour {
	public int level;
	RuntimePlatform platform = Application.platform;
	public GameObject go;
	public GameObject preferences;

	// Use this for initialization
	void Start () {
		level = Application.loadedLevel;
		if (level == 0) {
			go = GameObject.Find ("Panel");
		}
		preferences = GameObject.Find ("preferencias");
	}

	// Update is called once per frame
	void Update () {


		if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
		{
			if(Input.touchCount > 0)
			{
				Touch firstTouch = Input.GetTouch(0);

				// Only the first frame of a touch counts, so holding a finger does not repeat the
				// press.
				if(firstTouch.phase == TouchPhase.Began){
					Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					touch (wp);
				}
			}
		}
		else
		{
			if(Input.GetMouseButtonDown(0))
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				touch (wp);
			}
		}
	}

	public void touch(Vector3 wp)
	{
				if (GetComponent<Collider2D> ().OverlapPoint (wp)) {
			if (level == 1) {
				SceneManager.LoadScene("menu");
			}

					go.SendMessage ("pressButton", gameObject.tag);
		
					preferences.SendMessage ("pressButton", gameObject.tag);
					gameObject.GetComponent<AudioSource> ().Play ();
				}
	}
}
