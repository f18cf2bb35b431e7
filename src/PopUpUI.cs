/*
 * A single message screen. ShowUI opens "Prefabs/PopUp" only while instance is null, and SetData
 * then fills its text and OK action. OK or back destroys it, and Start and OnDestroy add it to and
 * remove it from Global's back handling.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message with an OK button; OK closes it, then runs the action it was given.
/// </summary>
public class PopUpUI : MonoBehaviour
{
    public static PopUpUI instance;
    public Text message;
    System.Action action;

    void Start()
    {
        Global.instance.RegisterForBack(gameObject);
    }

    public static PopUpUI ShowUI()
    {
        if (instance == null)
        {
            instance = Global.OpenScreen("Prefabs/PopUp").GetComponent<PopUpUI>();
        }
        return instance;
    }

    public void SetData(string message, System.Action action)
    {
        this.message.text = message;
        this.action = action;
    }

    public void OnOkPressed()
    {
        // The pop-up is closed first, and its action, which may be null, still runs in this same
        // call.
        OnBackPressed();
        if (action != null)
        {
            action();
        }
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
