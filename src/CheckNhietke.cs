/*
 * On touching Target, the dragged parent is stopped, snapped to PosFix and set to animator state
 * 1. Three seconds later it returns to its default position, a heart effect is spawned and Control
 * is told that the step indexed by indexHeart is done.
 */
using UnityEngine;

public class CheckNhietke : MonoBehaviour {
    public GameObject Target;
    public Transform PosFix;
    public GameObject parent,Hearteff;
    public int indexHeart;
    public Control control;
    public GameObject Help;

    public AudioClip audioeff;
    void Start()
    {

    }
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (Time.timeScale == 0)
            return;
        if (other.gameObject.name == Target.name)
        {
            // Turned off first so that further contacts during the three-second wait do nothing.
            this.collider2D.enabled = false;
            if (Help != null)
                Destroy(Help);
            parent.GetComponent<DrapItem>().StopMove();
            parent.transform.position = PosFix.position;
            parent.GetComponent<Animator>().SetInteger("state", 1);
            Invoke("Next", 3f);
        }
    }

    void Next()
    {
        // IsSound reading 0, including when the key is missing, lets the effect sound play.
        if (PlayerPrefs.GetInt("IsSound") == 0 && audioeff != null)
        { 

            audio.clip = audioeff;
            audio.volume = 1f;
            audio.loop = false;
            audio.Play();
        }
        parent.GetComponent<DrapItem>().SetPosDefault(true);
        GameObject a = Instantiate(this.Hearteff) as GameObject;
        a.SetActive(true);
        a.GetComponent<Hearteff>().SetTarget(indexHeart);
        a.GetComponent<Hearteff>().Run();
        control.SetFinishAction(indexHeart);
    }
}
