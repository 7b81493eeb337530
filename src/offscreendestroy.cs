/*
 * Returns falling objects to enemyPool once they drop below the main camera view, and gives
 * "star"-tagged ones a random downward push and spin.
 */
using UnityEngine;

public class offscreendestroy : MonoBehaviour {

	private Vector2 max;
	private Vector2 min;

	public float force = 100f;

	void Start () {
		if (gameObject.tag == "star") {
			Vector2 randomForce = Random.insideUnitCircle * force;
			// Makes y non-positive, so (3, 4) becomes (3, -4).
			randomForce.y *= randomForce.y > 0 ? -1 : 1;
			gameObject.GetComponent<Rigidbody2D> ().AddForce (randomForce);
			gameObject.GetComponent<Rigidbody2D> ().AddTorque (randomForce.SqrMagnitude ());
		}
	}
	
	// Update is called once per frame
	void Update () {
		min = Camera.main.ViewportToWorldPoint (new Vector2 (0,0));
		max = Camera.main.ViewportToWorldPoint (new Vector2 (1,1));
		if (this.transform.position.y < min.y) {
			enemyPool.Instance.addBackToPool ("Stars",gameObject);
		}
	}
}
