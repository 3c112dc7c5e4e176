/*
 * Shows an ad image on this sprite, cycling once a second through the four quarters of one texture
 * fetched from AppInAppGetter. Each quarter is paired with one of four comma-separated ids, and a
 * click opens that id in the store. Awake finds the TestConnect on the LoadAdsApp object and
 * starts the repeating ShowAds call. Update clears the sprite, collider and background whenever
 * that component reports no connection. isFirst chooses between the zone AC entry and the zone AC
 * End entry.
 */
using UnityEngine;

public class AppInAppAds : MonoBehaviour
{
    SpriteRenderer render;
    BoxCollider2D myColl;
    public SpriteRenderer renderBG;
    TestConnect Connect;
    public string linkConnect;
    public bool isFirst = false;
    float TimeDelay = 0f;
    /// <summary>
    /// Quarter counter that cycles 1 to 4; it holds 0 only before the first quarter is shown.
    /// </summary>
    int numberToshow = 0;
    float timeRun = 0;
    bool GetTimeDelay = false;
    bool IsLoadAds;

    public AppInAppAds()
    {

    }

    void Awake()
    {
        {
            if (GameObject.Find("LoadAdsApp") != null)
            {
                Connect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            }
        }
        render = GetComponent<SpriteRenderer>();
        myColl = GetComponent<BoxCollider2D>();
        // Runs ShowAds at once and then every second.
        InvokeRepeating("ShowAds", 0f, 1f);
    }
    public void ResetTime()
    {
        timeRun = 0f;
    }
    // Update is called once per frame
    void Update()
    {
        // Clearing only when a sprite is set means the renderers are switched off once per loss of
        // connection rather than every frame.
        if (!Connect.Connected)
        {
            if (render.sprite != null)
            {
                render.sprite = null;
                myColl.enabled = false;
                renderBG.enabled = false;
            }

        }
    }
    void GetTimeDelayGame()
    {
        if (!GetTimeDelay)
        {
            if (AppInAppGetter.TimeDelayImage_ZoneAC > 0)
            {
                TimeDelay = AppInAppGetter.TimeDelayImage_ZoneAC;
                GetTimeDelay = true;
            }
        }
    }
    void ShowAds()
    {
        // Nothing is shown while IsLoadAds is true; LoadRepeat clears it before calling here.
        if (!IsLoadAds)
        {
            string s = string.Empty;
            Sprite sprite = null;
            GameInit game;
            if (isFirst)
            {
                game = AppInAppGetter.GetGame_ZoneAC();
            }
            else
            {
                game = AppInAppGetter.GetGame_ZoneACEnd();
            }
            {
                if (game != null)
                {
                    s = game.GetLink();
                    sprite = game.GetImage();
                }
            }
            // A quarter is shown only with a connection, a non-empty link string and a sprite;
            // otherwise the current quarter stays on screen.
            if (Connect.Connected && s != null && s != string.Empty && sprite != null)
            {
                renderBG.enabled = true;
                {
                    numberToshow++;
                    // Steps 1, 2, 3, 4, 1, and so on: from 4 the increment gives 5, which is set
                    // back to 1.
                    if (numberToshow == 5)
                    {
                        numberToshow = 1;
                    }
                    Texture2D myTexture = sprite.texture;
                    // The quarter cut a second ago is replaced below, so it is destroyed here.
                    if (render.sprite != null && render.sprite.texture == myTexture)
                        Destroy(render.sprite);
                    // The link string must hold at least four comma-separated ids. Rect y counts
                    // from the texture's bottom, so for "a,b,c,d" the bottom-left quarter gets c,
                    // bottom-right gets d, top-left gets a and top-right gets b.
                    string[] strSplit = s.Split(new string[] { "," }, System.StringSplitOptions.None);
                    if (numberToshow == 1)
                    {
                        // Integer division sizes the quarters, so a 513-pixel-wide texture gives
                        // quarters 256 wide and its last column is not shown.
                        render.sprite = Sprite.Create(myTexture, new Rect(0f, 0f, myTexture.width / 2, myTexture.height / 2), new Vector2(0.5f, 0.5f));
                        linkConnect = strSplit[2];
                    }
                    else
                        if (numberToshow == 2)
                        {
                            render.sprite = Sprite.Create(myTexture, new Rect(myTexture.width / 2, 0f, myTexture.width / 2, myTexture.height / 2), new Vector2(0.5f, 0.5f));
                            linkConnect = strSplit[3];
                        }
                        else
                            if (numberToshow == 3)
                            {
                                render.sprite = Sprite.Create(myTexture, new Rect(0f, myTexture.height / 2, myTexture.width / 2, myTexture.height / 2), new Vector2(0.5f, 0.5f));
                                linkConnect = strSplit[0];
                            }
                            else
                                if (numberToshow == 4)
                                {
                                    render.sprite = Sprite.Create(myTexture, new Rect(myTexture.width / 2, myTexture.height / 2, myTexture.width / 2, myTexture.height / 2), new Vector2(0.5f, 0.5f));

                                    linkConnect = strSplit[1];
                                }
                    // The collider is enabled only after a quarter is set, so a click opens an id
                    // only while an image shows.
                    myColl.enabled = true;
                }
            }

        }
    }
    /// <summary>
    /// Clears IsLoadAds and shows the next quarter at once, outside the one-second schedule.
    /// </summary>
    void LoadRepeat()
    {

        IsLoadAds = false;
        ShowAds();
    }
    void OnMouseDown()
    {
        // Opens the store details page for the id paired with the current quarter; linkConnect
        // stays empty until the first quarter is shown.
        Application.OpenURL("market://details?id=" + linkConnect);
    }

}
