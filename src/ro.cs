using UnityEngine;

public class ro : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // One degree per axis each frame; at 60 fps, 60 degrees per second.
        transform.Rotate(Vector3.one);
	}
}
