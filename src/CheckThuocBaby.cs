/*
 * Treats the spots named Vetbenh one at a time as the item is dragged over them. Each touched spot
 * is renamed, its collider is turned off and its ShowThuoc runs, and then the item is sent back.
 * Once no object named Vetbenh is left, Update spawns the heart effect and reports the step to
 * Control.
 */
using UnityEngine;

public class CheckThuocBaby : MonoBehaviour
{
    public GameObject Hearteff;
    public int indexHeart;
    public Control control;
    public GameObject Help;
    bool check = false;
    void Start()
    {

    }
    void Update()
    {
        if (Time.timeScale == 0)
            return;
        // check is set by the first treated spot, so completion is tested only after a contact,
        // and it is cleared so that the reward runs once.
        if (check && GameObject.Find("Vetbenh") == null)
        {
            Destroy(Help);
            check = false;
            GameObject a = Instantiate(this.Hearteff) as GameObject;
            a.SetActive(true);
            a.GetComponent<Hearteff>().SetTarget(indexHeart);
            a.GetComponent<Hearteff>().Run();
            control.SetFinishAction(indexHeart);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Vetbenh")
        {
            // After renaming, GameObject.Find no longer returns this spot, which is how Update
            // tells that every spot is treated.
            other.gameObject.name = "Vetbenh_Clean";
            Help.SetActive(false);
            check = true;
            other.collider2D.enabled = false;
            other.GetComponent<vetbenhbaby>().ShowThuoc();
            GetComponent<DrapItem>().StopMove();
            GetComponent<DrapItem>().SetPosDefault(true);
            // Moves the hint next to a spot that is still untreated and shows it there.
            if (GameObject.Find("Vetbenh") != null && Help != null)
            {
                Help.transform.position = GameObject.Find("Vetbenh").transform.position + new Vector3(0.4f, 0.2f, 0);
                Help.SetActive(true);
            }
        }
    }

}
