/*
 * Runs the quit dialog, choosing one of two layouts from the connection state each time the dialog
 * is enabled. With a connection it shows background 1, the rate button and two zone B ad images,
 * which it refreshes. Without one it shows background 2 and the second yes and no buttons, and
 * hides the ad images. Its button methods quit, close the dialog and resume play, or open store
 * pages. Quit and Continue both set time scale back to 1 and unpause audio.
 */
using UnityEngine;

public class DialogQuit : MonoBehaviour
{
    public GameObject rateButt;
    public GameObject bg1;
    public GameObject bg2;
    public GameObject frames;
    public GameObject no1;
    public GameObject no2;
    public GameObject yes1;
    public GameObject yes2;
    public GameObject img1;
    public GameObject img2;
    TestConnect Connect;
    /// <summary>
    /// Store id opened by MoreGame.
    /// </summary>
    public static string myURL = "com.garralio.PregnantMomNewbornBaby";
    void Start()
    {

    }

    /// <summary>
    /// Awake and then OnEnable both run the first time the object activates; OnEnable repeats this
    /// layout and also loads the ad images.
    /// </summary>
    void Awake()
    {
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);
            img1.SetActive(false);
            img2.SetActive(false);
        }
    }
    void OnEnable()
    {
        if (Connect.Connected)
        {
            bg2.SetActive(false);
            bg1.SetActive(true);
            rateButt.SetActive(true);
            frames.SetActive(true);
            no1.SetActive(true);
            yes1.SetActive(true);
            no2.SetActive(false);
            yes2.SetActive(false);
            img1.SetActive(true);
            img2.SetActive(true);
            // Both images were just activated, so each ShowAds draws its own random zone B entry.
            // If either finds none, it calls disableA on the object named DialogQuit.
            img1.GetComponent<AppInAppAdsZoneB>().ShowAds();
            img2.GetComponent<AppInAppAdsZoneB>().ShowAds();
        }
        else
        {
            rateButt.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            frames.SetActive(false);
            no1.SetActive(false);
            yes1.SetActive(false);
            no2.SetActive(true);
            yes2.SetActive(true);

            // disableShit runs only on images that are active, and then both images are
            // deactivated.
            if (img1.activeSelf)
            {
                img1.GetComponent<AppInAppAdsZoneB>().disableShit();
            }
            if (img2.activeSelf)
            {
                img2.GetComponent<AppInAppAdsZoneB>().disableShit();

            }
            img1.SetActive(false);
            img2.SetActive(false);
        }
    }
    /// <summary>
    /// img1 and img2 are left as they are, so an image that did load keeps showing.
    /// </summary>
    public void disableA()
    {
        rateButt.SetActive(false);
        bg1.SetActive(false);
        bg2.SetActive(true);
        frames.SetActive(false);
        no1.SetActive(false);
        yes1.SetActive(false);
        no2.SetActive(true);
        yes2.SetActive(true);
    }
    void Update()
    {

    }

    public void QuitGame()
    {
        // The pause state is reset before quitting.
        AudioListener.pause = false;
        Time.timeScale = 1f;
        Application.Quit();
    }

    public void ContinueGame()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        // The banner is shown again only when the FullScreen component on Main Camera has
        // EnableBanner set.
        if (GameObject.Find("Main Camera").GetComponent<FullScreen>().EnableBanner)
        {
            MyAdsManager.ShowBanner();
        }
        // Because the dialog is deactivated, OnEnable runs again the next time it is shown,
        // checking the connection afresh.
        this.gameObject.SetActive(false);
    }

    public void MoreGame()
    {
        Application.OpenURL("market://details?id=" + myURL);
    }

    public void OtherGame()
    {
        MyAdsManager.ShowMoreGame();
    }
}
