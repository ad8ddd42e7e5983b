using UnityEngine;

public class FreshEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        gameObject.transform.position = new Vector3(0, 700, -100);
	}
	
	// Update is called once per frame
	void Update () {
        // Starts at y 700 and falls 600 units per second with no stop.
        transform.Translate(0, -600 * Time.deltaTime,0);
	}
}
