/*
 * Wipes the object named vetbot while the item is held over it, lowering its alpha by 0.004 on
 * each physics step of contact. At an alpha of 0.4 or less the spot is destroyed, the finish sound
 * and heart effect play and Control is told the step is done. The mouse handlers scale the item up
 * on hover and show eff while the button is held.
 */
using UnityEngine;

public class Chuavetbot : MonoBehaviour
{
    public GameObject Hearteff;
    public int indexHeart;
    public Control control;
    public GameObject eff,Help;
    // Use this for initialization
    void Start()
    {

    }
    void Update()
    {

    }

    void OnMouseEnter()
    {
        this.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
    }

    void OnMouseDown()
    {
        // At time scale 0 eff is not shown, but OnMouseUp still hides it and restores the scale.
        if (Time.timeScale == 0)
            return;
        this.transform.localScale = new Vector3(1, 1, 1);
        eff.SetActive(true);
    }
    void OnMouseUp()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
        eff.SetActive(false);
    }
    void OnMouseExit()
    {
        this.transform.localScale = new Vector3(1, 1, 1);
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (Time.timeScale == 0)
            return;
        if (other.gameObject.name == "vetbot")
        {
            GetComponent<SoundEffect>().PlayAudioLaunguoi();
            if (Help != null)
                Help.SetActive(false);
            Color _color = other.GetComponent<SpriteRenderer>().color;
            // Starting from alpha 1 it takes about 150 steps to reach 0.4, about three seconds of
            // contact at the default 50 physics steps per second.
            _color = new Color(_color.r, _color.g, _color.b, _color.a - 0.004f);
            other.GetComponent<SpriteRenderer>().color = _color;
            // Reaching the threshold destroys vetbot, which also stops further stay calls for that
            // spot.
            if (_color.a <= 0.4f)
            {
                GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
                if (Help != null)
                    Destroy(Help);
                eff.SetActive(false);
                GameObject a = Instantiate(this.Hearteff) as GameObject;
                a.SetActive(true);
                a.GetComponent<Hearteff>().SetTarget(indexHeart);
                a.GetComponent<Hearteff>().Run();
                control.SetFinishAction(indexHeart);
                Destroy(other.gameObject);
                GetComponent<DrapItem>().StopMove();
                GetComponent<DrapItem>().SetPosDefault(true);
            }
        }
    }
}
