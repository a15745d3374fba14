/*
 * Moves a horse object right toward a randomly chosen target x while two stamina counters last,
 * then drags it back left toward minX with a capped, growing step; Update picks the phase each
 * frame.
 */
using UnityEngine;

public class caballo : MonoBehaviour {

	public string tag;
	public float velocity;
	public float resistance;
	public float increment;
	public float decrement;
	public float position;

	public float vitality = 100.0f;
	public float realVelocity = 0.01f;

	public float maxVelocity = 0.1f;

	public float resta = 1.0f;

	public float maxX = 7.0f;

	public float minX = -8.0f;

	// Use this for initialization
	void Start () {
		vitality = Random.Range (5, 100);
		resistance = Random.Range (5, 50);
		velocity = Random.Range (50, 100);

		realVelocity = Random.Range (0.01f, 0.1f);

		// Target x scales maxX by velocity as a percentage: velocity 50 gives 7 * 50 / 100 = 3.5.
		position = (maxX * velocity) / 100;

	}

	void Update () {
		if (resistance > 0 && vitality > 0) {


			vitality -= Time.deltaTime * resta;

			resistance -= Time.deltaTime * resta;

			incrementVelocity ();
			if (vitality < 0) {
				minX *= 2.0f;
			}
		} else {
			decrementVelocity ();
		}
	}

	void incrementVelocity(){
		Vector3 position = this.transform.position;
		if (position.x <= this.position) {
			position.x = position.x + increment;
			// The step grows every frame, so the horse accelerates until it passes the target.
			increment += Time.deltaTime * realVelocity;
		}
		transform.position = position;
	}

	void decrementVelocity(){
		Vector3 position = this.transform.position;
		if (position.x > minX) {

			if (decrement < maxVelocity) {
				decrement += Time.deltaTime * realVelocity;
			}

			position.x = position.x - decrement;
			transform.position = position;
		}
	}


}
