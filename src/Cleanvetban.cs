/*
 * Fades each object named nameTarget while the item is held over it, by 0.004 alpha per physics
 * step. An object is destroyed once its alpha is at or below 0.4, and the hint moves on to the
 * next one. When no object with that name is left, Update plays the finish sound, spawns the heart
 * effect, reports indexHeart to Control and returns the item.
 */
using UnityEngine;

public class Cleanvetban : MonoBehaviour
{
    public GameObject Hearteff;
    public int indexHeart;
    public Control control;
    public string nameTarget;
    public GameObject  Help;
    bool check = false;
    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {
        if (Time.timeScale == 0)
            return;
        // check turns true on the first contact; without it, a scene with no matching object would
        // finish straight away.
        if (check && GameObject.Find(nameTarget) == null)
        {
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
            check = false;
            GameObject a = Instantiate(this.Hearteff) as GameObject;
            a.SetActive(true);
            a.GetComponent<Hearteff>().SetTarget(indexHeart);
            a.GetComponent<Hearteff>().Run();
            control.SetFinishAction(indexHeart);
            GetComponent<DrapItem>().StopMove();
            GetComponent<DrapItem>().SetPosDefault(true);
            GetComponent<ItemUsing>().SetSpriteUp();
        }
    }

    void OnMouseEnter()
    {
        this.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
    }

    void OnMouseDown()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
    }
    void OnMouseUp()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (Time.timeScale == 0)
            return;
	
        if (other.gameObject.name == nameTarget)
        {
            GetComponent<SoundEffect>().PlayAudioLaunguoi();
            // The hint is hidden while wiping and shown again beside the next spot.
            Help.SetActive(false);
            check = true;
            Color _color = other.GetComponent<SpriteRenderer>().color;
            _color = new Color(_color.r, _color.g, _color.b, _color.a - 0.004f);
            other.GetComponent<SpriteRenderer>().color = _color;
            if (_color.a <= 0.4f)
            {
                // Destroy takes effect only at the end of the frame, so the rename keeps the Find
                // just below from returning this same object.
                other.gameObject.name = "vetban_clean";
                Destroy(other.gameObject);
                if (GameObject.Find(nameTarget) != null&&Help!=null)
                {
                    Help.transform.position = GameObject.Find(nameTarget).transform.position + new Vector3(0.4f, 0.25f, 0);
                    Help.SetActive(true);
                }
                else
                {
                    if(Help!=null)
                Destroy(Help);
                }
            }
        }
    }
}
