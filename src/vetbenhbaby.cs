/*
 * While Run is set and time isn't paused, fades this sprite and thuoc together, destroying both
 * once alpha reaches 0.4.
 */
using UnityEngine;

public class vetbenhbaby : MonoBehaviour {

	public GameObject thuoc;
	public bool Run;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale == 0)
			return;
		
		if(Run){
			Color alp = this.GetComponent<SpriteRenderer>().color;
			// Alpha drops 0.002 per frame, so from 1.0 it takes 300 frames to reach 0.4; thuoc
			// gets this sprite's colour, not its own.
			alp = new Color(alp.r,alp.g,alp.b,alp.a - 0.002f);
			thuoc.GetComponent<SpriteRenderer>().color = alp;
			this.GetComponent<SpriteRenderer>().color = alp;
			if(alp.a<=0.4f){
				Destroy(thuoc.gameObject);
				Destroy(this.gameObject);
			}
		}
	}
	
	public void ShowThuoc(){
		thuoc.SetActive(true);
		Run = true;
	}
}
