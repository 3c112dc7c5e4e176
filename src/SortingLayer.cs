using UnityEngine;

public class SortingLayer : MonoBehaviour {

	//Phan quyet dinh du doan Destroy gameObject hay khong
	public bool IsSortLayer = false;
	/// <summary>
	/// Both flags are false by default. They are read only once, in Awake.
	/// </summary>
	public bool IsDestroy = false;
	//Truong hop dung(true) cac thuoc tinh duoi day se gan cho game object
	public int layer;
	public float timeLife;

	// Use this for initialization
	void Awake () {
		//Hinh anh xuat hien sau/trc doi tuong khac
		//Hinh anh xuat hien tren cac doi tuong khac
		if(IsSortLayer)
			renderer.sortingOrder = layer;

		//Game Object hoac animation sau timeLife giay se kill gameobject
		if(IsDestroy)
			Invoke("Kill",timeLife);
	}
	
	void Kill()
	{
		Destroy (gameObject);
	}

	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
