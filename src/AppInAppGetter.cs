/*
 * Holds static, process-wide tables of ad entries, each a GameInit pairing a link string with a
 * sprite, for zones AC, AC End and B. A zone's SetLength call must come before any Push for that
 * zone, since it creates the array that Push writes into. The ad components read the tables
 * through the GetGame methods. The zone AC and AC End getters return the first slot, while zone B
 * returns a randomly chosen slot and avoids repeating an earlier pick.
 */
using System;
using UnityEngine;

/// <summary>
/// A plain pair of link string and sprite; [Serializable] lets Unity serialize it when it appears
/// in a serialized field.
/// </summary>
[Serializable]
public class GameInit
{
    public string link;

    public Sprite imgShow;
    public GameInit()
    {
    }
    public GameInit(string linkNew, Sprite sprite)
    {
        link = linkNew;

        imgShow = sprite;
    }
    public string GetLink()
    {
        return link;
    }
    public Sprite GetImage()
    {
        return imgShow;
    }
    public void SetLink(string s)
    {
        link = s;
    }
    public void SetImage(Sprite img)
    {
        imgShow = img;
    }

    public void ShowInfo()
    {

    }
}
public class AppInAppGetter : MonoBehaviour
{
    /// <summary>
    /// Each table stays null until the matching SetLength call.
    /// </summary>
    public static GameInit[] games_zoneAC = null;
    public static GameInit[] games_zoneB = null;
    public static GameInit[] games_zoneACEnd = null;

    public static float TimeDelayImage_ZoneAC = 0;
    public static float TimeDelayImage_ZoneB = 0;

    public static bool LoadAdsDone_ZoneAC = false;

    public static bool LoadAdsDone_ZoneB = false;

    public static int LengthZoneAC = 0;

    public static int LengthZoneB = 0;

    public static int LengthZoneACEnd = 0;
    /// <summary>
    /// Push counters: the next slot each zone's Push writes to.
    /// </summary>
    static int CountGameIDPush_ZoneAC = 0;
    static int CountGameIDPush_ZoneACEnd = 0;
    static int indexGame_ZoneACEnd = 0;

    static int CountGameIDPush_ZoneB = 0;
    static int indexGame_ZoneAC = 0;
    static int indexGame_ZoneB = 0;
    static int checkForRepeat = 0;
    static int prevZoneUsed = 0;


    /// <summary>
    /// Replaces the array and the length but leaves the push counter as it was, so later pushes
    /// continue from the old position.
    /// </summary>
    public static void SetLengthGameZoneACEnd(int length)
    {
        LengthZoneACEnd = length;
        games_zoneACEnd = new GameInit[length];
    }

    public static void SetLengthGameZoneAC(int length)
    {
        LengthZoneAC = length;
        games_zoneAC = new GameInit[length];
    }

    public static void SetLengthGameZoneB(int length)
    {
        LengthZoneB = length;
        games_zoneB = new GameInit[length];
    }



    /// <summary>
    /// Fills slots in order, and on reaching the length writes slot 0 without advancing the
    /// counter. With length 2, six pushes write slots 0, 1, 0, 0, 1, 0.
    /// </summary>
    public static void PushGame_ZoneAC(string IdApp, Sprite imgAds)
    {
        if (CountGameIDPush_ZoneAC < LengthZoneAC)
        {
            games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneAC++;
        }
        else
        {
            CountGameIDPush_ZoneAC = 0;
            games_zoneAC[CountGameIDPush_ZoneAC] = new GameInit(IdApp, imgAds);
        }
    }

    public static void PushGame_ZoneACEnd(string IdApp, Sprite imgAds)
    {
        if (CountGameIDPush_ZoneACEnd < LengthZoneACEnd)
        {
            games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneACEnd++;
        }
        else
        {
            CountGameIDPush_ZoneACEnd = 0;
            games_zoneACEnd[CountGameIDPush_ZoneACEnd] = new GameInit(IdApp, imgAds);
        }
    }
    public static GameInit GetGame_ZoneACEnd()
    {
        // Returns null when the zone has no length yet; otherwise it returns slot 0, which is
        // still null if nothing has been pushed.
        if (LengthZoneACEnd == 0)
        {
            return null;
        }
        return games_zoneACEnd[0];
    }

    public static void PushGame_ZoneB(string IdApp, Sprite imgAds)
    {
        if (CountGameIDPush_ZoneB < LengthZoneB)
        {
            games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
            CountGameIDPush_ZoneB++;
        }
        else
        {
            CountGameIDPush_ZoneB = 0;
            games_zoneB[CountGameIDPush_ZoneB] = new GameInit(IdApp, imgAds);
        }
    }
    public static GameInit GetGame_ZoneAC()
    {
        if (LengthZoneAC == 0)
        {
            return null;
        }
        return games_zoneAC[0];
    }
    /// <summary>
    /// Picks an index from 0 to 3, so the zone needs at least four entries. On every second call
    /// the pick is redrawn from 0 to 2 until it differs from the index saved on the call before;
    /// the other calls save their pick in prevZoneUsed. For example, if two calls both draw 2, the
    /// first saves 2 and the second redraws until it gets 0 or 1.
    /// </summary>
    public static GameInit GetGame_ZoneB()
    {
        if (LengthZoneB == 0)
        {
            return null;
        }
        indexGame_ZoneB = UnityEngine.Random.Range(0, 4);
        checkForRepeat++;

        if (checkForRepeat == 2)
        {
            checkForRepeat = 0;
            while (indexGame_ZoneB == prevZoneUsed)
            {

                indexGame_ZoneB = UnityEngine.Random.Range(0, 3);
            }
        }
        else
        {
            prevZoneUsed = indexGame_ZoneB;
        }
        return games_zoneB[indexGame_ZoneB];
    }
}
