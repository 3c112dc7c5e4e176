/*
 * Tests each mouse press against the item's own 2D collider and runs the action chosen by
 * typeAction: set an animator state, tween to a target and then message another object, activate a
 * second item, or follow the pointer. A dragged item snaps back to positionDefaultToUse on release
 * through RestorePosition. Other scripts call StopMove to end a drag without that snap-back, and
 * SetPosDefault to return the item later.
 */
using UnityEngine;
using Holoville.HOTween;

public class DrapItem : MonoBehaviour {

	public TypeAction typeAction = TypeAction.PlayAnimation;
	public enum TypeAction
	{
		Drap,PlayAnimation,CreatItemToPlay,AutoTween
	}

	public int stateActionToPlayAnimation;

	public bool ShowHelp;
	public GameObject Help1;
	public GameObject Help2;
	public bool DisableCollider = false;

	public bool SetAnimationDefault = false;
	public int StateAnimationDefault;

	public bool DisableWhenCreatItem = false;

	public Vector3 Scale_AutoTween;
	public Vector3 PosTarget_AutoTween;
	public string SendMessFinish_AutoTween;
	public GameObject ObjectSendMess_AutoTween;

	public GameObject ItemToPlay;

	private Animator animator;
	private Vector3 positionDefault;
	public Vector3 positionDefaultToUse;
	public int layerDrap;
	private int layerDefault;
	/// <summary>
	/// True only while a Drap item is being dragged; it is set on press and cleared on release or
	/// by StopMove.
	/// </summary>
	private bool move;



	void Awake ()
	{
		animator = GetComponent<Animator> ();
		positionDefault = transform.position;
		if (renderer != null)
			layerDefault = renderer.sortingOrder;
	}
	// Use this for initialization
	void Start () {
	
	}


	public void ShowHelpBegin ()
	{
		Help1.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {

		if (Time.timeScale == 0)
			return;

		if(Input.GetMouseButtonDown(0))
		{
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);

			if(collider2D.OverlapPoint(new Vector2(worldPoint.x, worldPoint.y)))
			{
				if (ShowHelp) {
					if(Help1 != null)
					   Help1.SetActive(false);
					if(Help2 != null)
						Help2.SetActive(true);
				}
				if(renderer != null)
				{
					renderer.sortingOrder = layerDrap;
				}
				
				if(GameObject.Find("BG") != null)
					GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();

				// Deactivating the object does not end this click, because the remaining steps
				// still run in this frame.
				if(DisableWhenCreatItem)
					gameObject.SetActive(false);
							
				if(DisableCollider)
					collider2D.enabled = false;

				// When typeAction is PlayAnimation, the state set just below overwrites this
				// default state in the same frame.
				if(SetAnimationDefault)
				{
					animator.SetInteger ("state", StateAnimationDefault);
				}

				if(typeAction == TypeAction.PlayAnimation)
				{
					animator.SetInteger ("state", stateActionToPlayAnimation);
				}else if(typeAction == TypeAction.AutoTween)
				{
					TweenParms tweenparms = new TweenParms().
						Prop("position", PosTarget_AutoTween).Prop("localScale", Scale_AutoTween);
					
					
					HOTween.To (transform, 1.5f, tweenparms).ApplyCallback(CallbackType.OnComplete, SendMessWhenFinishAutoTween);
				}else if(typeAction == TypeAction.CreatItemToPlay)
				{
					ItemToPlay.SetActive(true);
				}else if(typeAction == TypeAction.Drap)
				{
					move = true;
				}

			}
		}

		if (move) {
			Vector3 p = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Keeps z so the item stays at its own depth while x and y follow the pointer.
			transform.position = new Vector3 (p.x, p.y, transform.position.z);			
		}

		
		if(Input.GetMouseButtonUp(0) && move)
		{
			move = false;
			RestorePosition();
		}

	}

	void SendMessWhenFinishAutoTween()
	{
		if(ObjectSendMess_AutoTween != null)
		ObjectSendMess_AutoTween.SendMessage (SendMessFinish_AutoTween,SendMessageOptions.DontRequireReceiver);
	}

	public void RestorePosition()
	{
		if(renderer != null)
		{
			renderer.sortingOrder = layerDefault;
		}

		if(typeAction == TypeAction.Drap)
		{
			if(Help1 != null)
			   Help1.SetActive(true);
			if(Help2 != null)
				Help2.SetActive(false);
			if(SetAnimationDefault)
			{
				GetComponent<Animator> ().SetInteger ("state", 0);
			}
		}
		// With an interpolation factor of 1 the result equals positionDefaultToUse, so the item
		// jumps back at once.
		transform.position = Vector3.Lerp (transform.position, positionDefaultToUse, 1);
		collider2D.enabled = true;
	}

	/// <summary>
	/// Resets layer and position without touching help objects or animation. The collider comes
	/// back only when asked, so callers can leave the item unusable.
	/// </summary>
	public void SetPosDefault(bool activeCollider)
	{
		if(renderer != null)
		{
			renderer.sortingOrder = layerDefault;
		}
		transform.position = positionDefaultToUse;
		if(activeCollider)
			collider2D.enabled = true;
	}

	/// <summary>
	/// Ends a drag without the snap-back of RestorePosition and disables the collider, so presses
	/// are ignored until the item is restored.
	/// </summary>
	public void StopMove ()
	{
		collider2D.enabled = false;
		move = false;
		if(Help2 != null)
			Help2.SetActive(false);
		if(Help1 != null)
			Help1.SetActive(false);
	}
}
