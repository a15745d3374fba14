/*
 * Scrolls a three-tile background: Start clones the fondo1 prefab three times side by side at the
 * same scale, and each frame every tile slides left at velocidad units per second and jumps back
 * to posX2 once it passes posLimit, giving an endless loop.
 */
using UnityEngine;

public class fondoa : MonoBehaviour {
public GameObject fondo1;
private GameObject fondo2;
private GameObject fondo3;
private float scale = 2.330335f;
private float metascale = 2.330335f;
	public float posX1 = -0.2f;
	public float posX2 = 18.0f;
	public float posX3 = -18.23f;
	private float posLimit = -36.0f;
	public float velocidad = 0.1f;

	// Use this for initialization
	void Start () {
		// fondo1 is replaced by its clone, so the next two clones copy this first instance rather
		// than the prefab.
		fondo1 = (GameObject)Instantiate(fondo1, new Vector3(posX1, 0, 0), Quaternion.identity); 
		fondo2 = (GameObject)Instantiate(fondo1, new Vector3(posX2, 0, 0), Quaternion.identity);
		fondo3 = (GameObject)Instantiate(fondo1, new Vector3(posX3, 0, 0), Quaternion.identity);
		fondo1.transform.localScale = new Vector3(scale, scale, scale);
		fondo2.transform.localScale = new Vector3(scale, scale, scale);
		fondo3.transform.localScale = new Vector3(scale, scale, scale);
	}
	
	// Update is called once per frame
	void Update () {
		move (fondo1);
		move (fondo2);
		move (fondo3);
		goFoward (fondo1);
		goFoward (fondo2);
		goFoward (fondo3);
	}

	void move(GameObject gameObject){
		Vector3 position = gameObject.transform.position;
		position.x = position.x - velocidad * Time.deltaTime;
		gameObject.transform.position = position;
	}

	void goFoward(GameObject gameObject){
		if (gameObject.transform.position.x < posLimit ) {
			Vector3 position = gameObject.transform.position;
			position.x = posX2;
			gameObject.transform.position = position;
		}
	}
}
