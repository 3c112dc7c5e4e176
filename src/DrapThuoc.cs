/*
 * While the medicine is dragged and the game is unpaused, each frame grows its image by 0.007 per
 * axis until the x scale reaches 1. After that, each frame fades the image by 0.002 alpha. Once
 * alpha falls below 0.4, it plays the finish sound, launches a heart effect, reports to control
 * and destroys itself and the image.
 */
using UnityEngine;

public class DrapThuoc : MonoBehaviour {
	public GameObject Help;
	public GameObject ThuocImg;
	private SpriteRenderer render;
	public GameObject Hearteff;
	public int indexHeart;
	public Control control;

	// Use this for initialization
	void Awake () {
		if (Help != null) {
			Help.SetActive(true);
		}
		render = ThuocImg.GetComponent<SpriteRenderer>();
	}

	void Start ()
	{

	}

	void OnMouseDrag () {
		if (Time.timeScale == 0)
			return;
	
		if(ThuocImg.transform.localScale.x<1)
		{

			ThuocImg.transform.localScale = new Vector3(ThuocImg.transform.localScale.x + 0.007f,ThuocImg.transform.localScale.y + 0.007f, 1);
		}else
		{
			Color c = render.color;
			// Starting from alpha 1, about 300 dragged frames pass before this branch ends the
			// action.
			if(c.a >= 0.4)
			{
				c = new Color(c.r, c.g, c.b, c.a - 0.002f);
				render.color = c;
			}else
			{
				GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction ();
				if(Help != null)
				{
					Destroy(Help);
				}

				GameObject obj = Instantiate(Hearteff) as GameObject;
				obj.SetActive(true);
				obj.GetComponent<Hearteff>().SetTarget(indexHeart);
				obj.GetComponent<Hearteff>().Run();
				control.SetFinishAction(indexHeart);
				Destroy(ThuocImg);
				Destroy(gameObject);

			}
		}
	}
}
