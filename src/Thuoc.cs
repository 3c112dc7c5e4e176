using UnityEngine;

public class Thuoc : MonoBehaviour {
	public GameObject thiaeff;
	public GameObject thuoc;
	public CheckThuoc check;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
		if(Time.timeScale == 0)
			return;
		thiaeff.SetActive(false);
		if(thuoc != null)
			thuoc.SetActive(true);
	}

	/// <summary>
	/// When check is null, nothing is restored on release.
	/// </summary>
	void OnMouseUp()
	{
		if(check != null)
			if(check.IsUing == false)
		{
			thiaeff.SetActive(true);
			if(thuoc != null)
				thuoc.SetActive(false);
		}
	}
}
