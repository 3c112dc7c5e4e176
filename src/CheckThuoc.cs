/*
 * On contact with Target, plays the drink sound and pins the parent at PosFix, tilted 15 degrees.
 * Three seconds later the sound stops and thuoc is destroyed. After another 0.3 seconds the finish
 * sound plays and the parent is restored, while Thiaeff and the heart effect appear. The step is
 * then reported to Control and this object removes itself.
 */
using UnityEngine;

public class CheckThuoc : MonoBehaviour
{
    public GameObject Target;
    public Transform PosFix;
    public GameObject parent, Hearteff;
    public int indexHeart;
    public Control control;
    public GameObject thuoc;
    public bool IsUing = false;
    public GameObject Thiaeff;
    public GameObject Help;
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
            GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioDrink();
            if(Help!=null)
            Destroy(Help);
            // Set when contact begins and never cleared in this class.
            IsUing = true;
            parent.GetComponent<DrapItem>().StopMove();
            parent.transform.position = PosFix.position;
            parent.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 15));
            Invoke("Kill", 3f);
            // Next is scheduled 0.3 s after Kill, so thuoc is already gone when the parent is
            // reset.
            Invoke("Next", 3.3f);
        }
    }
    void Kill()
    {
        GameObject.Find("BGScreen").GetComponent<SoundEffect>().StopAudioEffect();
        Destroy(thuoc);
    }
    void Next()
    {
        GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
        parent.GetComponent<DrapItem>().SetPosDefault(true);
        parent.GetComponent<ItemUsing>().SetSpriteUp();
        parent.transform.rotation = Quaternion.identity;
        Thiaeff.SetActive(true);
        GameObject a = Instantiate(this.Hearteff) as GameObject;
        a.SetActive(true);
        a.GetComponent<Hearteff>().SetTarget(indexHeart);
        a.GetComponent<Hearteff>().Run();
        control.SetFinishAction(indexHeart);
        // Destroying this object ends the component, so the step cannot fire again.
        Destroy(this.gameObject);
    }
}
