/*
 * When the dragged item carrying this trigger touches the object with Target's name, the item is
 * pinned on Target and an effect plays for four seconds. After that the finished step is reported
 * to Control, a heart effect is spawned and the item is sent back.
 */
using UnityEngine;

public class CheckMaysieuam : MonoBehaviour
{
    public GameObject Target;
    public GameObject Hearteff;
    public int indexHeart;
    public Control control;
    public GameObject eff, parent;
    public GameObject Help;

    public AudioClip soundeff;
    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Contacts are ignored while the game is paused at time scale 0.
        if (Time.timeScale == 0)
            return;
        if (other.gameObject.name == Target.name)
        {
            if (Help != null)
                Destroy(Help);
            // The trigger is turned off so that the step fires only once.
            this.collider2D.enabled = false;
            parent.GetComponent<DrapItem>().StopMove();
            parent.transform.position = Target.transform.position;
            eff.SetActive(true);
            // Invoke counts in scaled time, so pausing the game also delays Next.
            Invoke("Next", 4f);
        }
    }

    void Next()
    {
        // The sound plays only when the IsSound pref reads 0, which is also what an unset pref
        // returns.
        if (PlayerPrefs.GetInt("IsSound") == 0 && soundeff != null)
        {
            audio.clip = soundeff;
            audio.volume = 1f;
            audio.loop = false;
            audio.Play();
        }
        eff.SetActive(false);
        GameObject a = Instantiate(this.Hearteff) as GameObject;
        a.SetActive(true);
        a.GetComponent<Hearteff>().SetTarget(indexHeart);
        a.GetComponent<Hearteff>().Run();
        control.SetFinishAction(indexHeart);
        parent.GetComponent<DrapItem>().SetPosDefault(true);
        parent.GetComponent<ItemUsing>().SetSpriteUp();
    }
}
