/*
 * Shows one zone B ad image, picked by AppInAppGetter.GetGame_ZoneB, on this sprite and opens its
 * link in the store when clicked. DialogQuit calls ShowAds when it is enabled with a connection
 * and disableShit when it is not. When no valid ad is available, ShowAds tells the DialogQuit
 * object to switch to its no-ad layout. The renderer, collider and TestConnect references are
 * fetched again when null, so the public methods do not depend on Awake having set them.
 */
using UnityEngine;

public class AppInAppAdsZoneB : MonoBehaviour
{

    SpriteRenderer render;
    BoxCollider2D myColl;
    TestConnect Connect;
    public string linkConnect;
    float TimeDelay = 0f;
    float timeRun = 0;
    bool CheckShow = false;
    bool GetTimeDelay = false;
    bool IsLoadAds = false;
    bool Repeat = false;
    public float timeCheck = 0f;
    int indexTest = 0;
    public AppInAppAdsZoneB()
    {

    }

    void Awake()
    {
        Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

        render = GetComponent<SpriteRenderer>();
        myColl = GetComponent<BoxCollider2D>();
    }
    public void ResetTime()
    {
        CheckShow = false;
    }
    // Update is called once per frame
    void Update()
    {
    }
    void GetTimeDelayGame()
    {
        if (!GetTimeDelay)
        {
            if (AppInAppGetter.TimeDelayImage_ZoneB > 0)
            {
                TimeDelay = AppInAppGetter.TimeDelayImage_ZoneB;
                GetTimeDelay = true;
            }
        }
    }
    /// <summary>
    /// Hides the ad and blocks clicks; the lookups let this work even when the fields are still
    /// unset.
    /// </summary>
    public void disableShit()
    {
        if (render == null)
        {
            render = GetComponent<SpriteRenderer>();
            
        }
        render.enabled = false;
        if (myColl == null)
        {
            myColl = GetComponent<BoxCollider2D>();
        }
        myColl.enabled = false;
    }
    public void ShowAds()
    {
        if (myColl == null)
        {
            myColl = GetComponent<BoxCollider2D>();
        }
        if (myColl != null)
        {
            // Clicks are blocked first and re-enabled only once a valid ad has been set.
            myColl.enabled = false;
        }
        string s = string.Empty;
        Sprite sprite = null;
        {
            // Each call can return a different entry, because GetGame_ZoneB picks one at random.
            GameInit game = AppInAppGetter.GetGame_ZoneB();
            if (game != null)
            {
                s = game.GetLink();
                sprite = game.GetImage();
            }
        }
        {
            if (Connect == null)
            {
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            }
        }
        if (render == null)
        {
            render = GetComponent<SpriteRenderer>();
        }
        if (Connect.Connected && s != null && s != string.Empty && sprite != null)
        {
            if (Connect.Connected)
            {
                {
                    render.sprite = sprite;
                    myColl.enabled = true;
                    linkConnect = s;
                }
                render.enabled = true;
            }
            else
            {
                render.enabled = false;
            }

        }
        else
        {
            // With no connection, link or image, the quit dialog switches to its layout without
            // ads. GameObject.Find returns only active objects, so the object named DialogQuit
            // must be active here.
            GameObject.Find("DialogQuit").GetComponent<DialogQuit>().disableA();
        }
    }
    void OnEnable()
    {
    }
    void OnMouseDown()
    {
        // linkConnect holds the whole link string that ShowAds took from the entry.
        Application.OpenURL("market://details?id=" + linkConnect);
    }
}
