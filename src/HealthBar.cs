using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ship's health: each unshielded obstacle hit takes a quarter, and at none the revive offer
/// opens.
/// </summary>
public class HealthBar : MonoBehaviour
{
    public Slider slider;
    public GameObject gameOverPanel;
    PowerupandCoins power;

    void Awake()
    {
        power = GetComponent<PowerupandCoins>();
    }

    void Update()
    {
        // The Health pickup sets health1; it refills the bar once.
        if (power.health1)
        {
            HudUI.health = 1;
            power.health1 = false;
        }
        slider.value = HudUI.health;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!ShipMovement.isPlay || power.shield || !other.transform.root.GetComponent<Unit>())
            return;
        HudUI.health -= 0.25f;
        if (HudUI.health <= 0)
        {
            ShipMovement.isPlay = false;
            ReviveUI.ShowUI();
        }
    }

    public void Revive()
    {
        HudUI.health = 1;
        ShipMovement.isPlay = true;
    }

    public void GameOver()
    {
        Global.coins += HudUI.coins;
        Global.Save();
        gameOverPanel.SetActive(true);
    }
}
