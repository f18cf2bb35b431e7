/*
 * Revive popup that counts down waitTime seconds on a slider from 1 to 0, offering a revive for
 * 100 coins or a rewarded video. When time runs out or back is pressed, HealthBar.GameOver is
 * called. Revive waits in real time, then calls HealthBar.Revive. pauseTimer freezes the countdown
 * and blocks both buttons while an ad or revive is pending. ShowUI keeps a single instance built
 * from a Resources prefab under the first active canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class ReviveUI : MonoBehaviour {

    /// <summary>
    /// Assigned only in ShowUI; it compares equal to null again after the popup is destroyed,
    /// allowing a new one.
    /// </summary>
    public static ReviveUI instance;
    public Slider slider;
    public float waitTime = 3;
    float timer;
    bool pauseTimer;
    public Text availableCoins;

	// Use this for initialization
	void Start () {
        Global.instance.RegisterForBack(gameObject);
        availableCoins.text = "" + Global.coins;
	}
	
	// Update is called once per frame
	void Update () {
        // The timer does not advance while paused, so expiry cannot fire during an ad or a pending
        // revive.
        if (timer > waitTime)
        {
            OnBackPressed();
        }
        else if (!pauseTimer && PopUpUI.instance==null && InAppPurchaseUI.instance==null)
        {
            timer += Time.deltaTime;
            // For example, with waitTime 3 and timer 1.5, the slider shows 0.5.
            slider.value = (waitTime - timer) / waitTime;
        }
	}

    public void OnBackPressed()
    {
        // Ignored while paused, so game over cannot race an ad reward or revive.
        if (pauseTimer)
            return;
        SoundController.ButtonClick();
        HealthBar hb = FindObjectOfType<HealthBar>();
        // A HealthBar must exist in the scene.
        hb.GameOver();
        Destroy(gameObject);
    }
    void OnDestroy()
    {
        Global.instance.RemoveFromBack(gameObject);
    }

    public static ReviveUI ShowUI()
    {
        if (instance == null)
        {
            GameObject obj = Instantiate(Resources.Load("Prefabs/Revive")) as GameObject;
            Canvas[] canvases = FindObjectsOfType<Canvas>();
            // Parents under the first active canvas found; if none is found, the popup stays at
            // the scene root.
            for (int i = 0; i < canvases.Length; i++)
            {
                if (canvases[i].gameObject.activeInHierarchy)
                {
                    obj.transform.SetParent(canvases[i].transform, false);
                    break;
                }
            }
            instance = obj.GetComponent<ReviveUI>();
        }
        return instance;
    }

    public void OnButtonPressed(int index)
    {
        if (pauseTimer)
            return;
        SoundController.ButtonClick();
        // Index 1 spends coins; any other index tries a rewarded video.
        if (index == 1)//use coins
        {
            if (Global.coins < 100)
            {
                // Not enough coins opens a popup whose callback opens the purchase screen; the
                // countdown waits while either exists.
                PopUpUI.ShowUI().SetData("", () =>
                {
                    InAppPurchaseUI.ShowUI();
                });
            }
            else
            {
                // Coins are deducted and saved before the revive delay, and the label updates at
                // once.
                Global.coins -= 100;
                Global.Save();
                StartCoroutine(Revive());
                availableCoins.text = "" + Global.coins;
            }
        }
        else if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            pauseTimer = true;
            Chartboost.showRewardedVideo(CBLocation.Default);
        }
        else if (Advertisement.IsReady("rewardedVideo"))
        {
            pauseTimer = true;
            ShowOptions options = new ShowOptions();
            options.resultCallback = (result) =>
            {
                // A finished video reports 20 to Global.VideoCompleted; a skipped or failed one
                // resumes the countdown.
                if (result == ShowResult.Finished)
                {
                    Global.VideoCompleted(20);
                }
                else
                    pauseTimer = false;
            };
            Advertisement.Show("rewardedVideo", options);
        }
        else
            PopUpUI.ShowUI().SetData("Video not available at the moment. Please try again later!", null);
    }

    /// <summary>
    /// Uses realtimeSinceStartup so the delay still elapses when timeScale is 0.
    /// </summary>
    public IEnumerator Revive(float wait = 0.5f)
    {
        pauseTimer = true;
        float startTime = Time.realtimeSinceStartup;
        while (startTime + wait > Time.realtimeSinceStartup)
        {
            yield return 0;
        }
        HealthBar hb = FindObjectOfType<HealthBar>();
        hb.Revive();
        Destroy(gameObject);
    }
}
