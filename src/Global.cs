using UnityEngine;
using System.Collections.Generic;
using ChartboostSDK;

/// <summary>
/// Kept across scenes: the player's coins and volumes, the power-up durations, and the open
/// screens, the newest of which the back key closes.
/// </summary>
public class Global : MonoBehaviour
{
    public static Global instance;
    public static int coins;
    public static float musicValue, soundValue;
    /// <summary>
    /// Seconds each power lasts, by upgrade level.
    /// </summary>
    public static int[] multiplierPowers = { 10, 15, 20, 25, 30 };
    public static int[] magnetPowers = { 10, 15, 20, 25, 30 };
    public static int[] shieldPowers = { 10, 15, 20, 25, 30 };
    public static int multiplierLevel, magnetLevel, shieldLevel;

    List<GameObject> screens = new List<GameObject>();

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Chartboost.didCompleteRewardedVideo += (location, reward) => VideoCompleted(reward);
        coins = PlayerPrefs.GetInt("coins");
        musicValue = PlayerPrefs.GetFloat("musicvalue", 1);
        soundValue = PlayerPrefs.GetFloat("soundvalue", 1);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && screens.Count > 0)
        {
            screens[screens.Count - 1].SendMessage("OnBackPressed");
        }
    }

    public static void Save()
    {
        PlayerPrefs.SetInt("coins", coins);
    }

    public void RegisterForBack(GameObject screen)
    {
        screens.Add(screen);
    }

    public void RemoveFromBack(GameObject screen)
    {
        screens.Remove(screen);
    }

    /// <summary>
    /// Creates a screen from its prefab under the first active canvas.
    /// </summary>
    public static GameObject OpenScreen(string prefab)
    {
        GameObject obj = Instantiate(Resources.Load(prefab)) as GameObject;
        Canvas[] canvases = FindObjectsOfType<Canvas>();
        for (int i = 0; i < canvases.Length; i++)
        {
            if (canvases[i].gameObject.activeInHierarchy)
            {
                obj.transform.SetParent(canvases[i].transform, false);
                break;
            }
        }
        return obj;
    }

    /// <summary>
    /// A rewarded video has finished: the reward is paid, and an open revive offer, which waits
    /// paused for this, revives the ship.
    /// </summary>
    public static void VideoCompleted(int reward)
    {
        coins += reward;
        Save();
        if (ReviveUI.instance != null)
        {
            ReviveUI.instance.StartCoroutine(ReviveUI.instance.Revive());
        }
    }
}
