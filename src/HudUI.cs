using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game HUD: shows the score, the coins and the power bars, and holds the run's shared
/// values that the other scripts set.
/// </summary>
public class HudUI : MonoBehaviour
{
    public static HudUI instance;
    public static int score, coins;
    public static float powerSliderValue, selectedPowerBarValue;
    /// <summary>
    /// Full is 1.
    /// </summary>
    public static float health = 1;
    /// <summary>
    /// Damage one shot does to an obstacle.
    /// </summary>
    public static float currentDamage = 1;

    public GameObject spPowerBg, weaponBg, powerBg;
    /// <summary>
    /// The selected-power icons: 0 shield, 1 magnet, 2 multiplier.
    /// </summary>
    public GameObject[] powerIcons;
    public Text scoreText, coinsText;
    public Slider powerSlider, selectedPowerSlider;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        health = 1;
        SoundController.PlayGameMusic();
    }

    void Update()
    {
        scoreText.text = "" + score;
        coinsText.text = "" + coins;
        powerSlider.value = powerSliderValue;
        selectedPowerSlider.value = selectedPowerBarValue;
    }

    public static void SetSelectedPower(int index)
    {
        for (int i = 0; i < instance.powerIcons.Length; i++)
        {
            instance.powerIcons[i].SetActive(i == index);
        }
    }
}
