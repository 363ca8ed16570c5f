using UnityEngine;

public class SoundController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Keeps this object, and any audio on it, alive across scene loads; loading again a scene
        // that holds another copy adds one more.
        DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
