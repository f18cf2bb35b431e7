/*
 * One screen at a time: ShowUI opens "Prefabs/TutorialAgain" through Global only while instance is
 * null. Start registers it for the back key. OnBackPressed clicks and destroys it, and OnDestroy
 * then unregisters it.
 */
using UnityEngine;

/// <summary>
/// The tutorial hints screen; it only opens and closes.
/// </summary>
public class TutorialAgain : MonoBehaviour
{
    public static TutorialAgain instance;

    void Start()
    {
        Global.instance.RegisterForBack(gameObject);
    }

    public static TutorialAgain ShowUI()
    {
        if (instance == null)
        {
            instance = Global.OpenScreen("Prefabs/TutorialAgain").GetComponent<TutorialAgain>();
        }
        return instance;
    }

    public void OnBackPressed()
    {
        SoundController.ButtonClick();
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Global.instance.RemoveFromBack(gameObject);
    }
}
