/*
 * One screen at a time: ShowUI opens "Prefabs/InAppPurchase" through Global only while instance is
 * null. Start registers it for the back key. OnBackPressed clicks and destroys it, and OnDestroy
 * then unregisters it.
 */
using UnityEngine;

/// <summary>
/// The purchase screen; it only opens and closes.
/// </summary>
public class InAppPurchaseUI : MonoBehaviour
{
    public static InAppPurchaseUI instance;

    void Start()
    {
        Global.instance.RegisterForBack(gameObject);
    }

    public static InAppPurchaseUI ShowUI()
    {
        if (instance == null)
        {
            instance = Global.OpenScreen("Prefabs/InAppPurchase").GetComponent<InAppPurchaseUI>();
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
