using UnityEngine;

public class intro : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		AudioSource AD = GetComponent<AudioSource>();

		// The intro sound starts 1.5 s after Start.
		AD.PlayDelayed(1.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
