/*
 * Settings popup whose two sliders write Global.musicValue and Global.soundValue as they move;
 * SoundController's Update picks up the change. Back stores both values in PlayerPrefs under
 * musicvalue and soundvalue and closes the popup. The popup registers with Global's back handling
 * in Start and unregisters on destroy. ShowUI keeps a single instance parented under the first
 * active canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsUI : MonoBehaviour {

    public static SettingsUI instance;
    public Slider musicSlider;
    public Slider soundSlider;

	// Use this for initialization
	void Start () {
        Global.instance.RegisterForBack(gameObject);
        // Sliders start from the current global values.
        musicSlider.value = Global.musicValue;
        soundSlider.value = Global.soundValue;
	}
	
	public static SettingsUI ShowUI()
    {
        if (instance == null)
        {
            GameObject obj = Instantiate(Resources.Load("Prefabs/Settings")) as GameObject;
            Canvas[] canvases = FindObjectsOfType<Canvas>();
            for (int i = 0; i < canvases.Length; i++)
            {
                if (canvases[i].gameObject.activeInHierarchy)
                {
                    obj.transform.SetParent(canvases[i].transform, false);
                    break;
                }
            }
            instance = obj.GetComponent<SettingsUI>();
        }
        return instance;
    }

    public void OnBackPressed()
    {
        SoundController.ButtonClick();
        PlayerPrefs.SetFloat("musicvalue", Global.musicValue);
        PlayerPrefs.SetFloat("soundvalue", Global.soundValue);
        Destroy(gameObject);
    }
    void OnDestroy()
    {
        Global.instance.RemoveFromBack(gameObject);
    }

    public void OnSoundValueChange(Slider slider)
    {
        Global.soundValue = slider.value;
    }

    public void OnMusicValueChange(Slider slider)
    {
        Global.musicValue = slider.value;
    }
}
