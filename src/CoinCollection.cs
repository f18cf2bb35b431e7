using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinCollection : MonoBehaviour
{
    /// <summary>
    /// Running total for this object; it is never reset here.
    /// </summary>
    private int scoreCoin;
    public PowerupandCoins power;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Coin")
        {
            scoreCoin += 1;
        }
        // Runs on every trigger entry, so power sees the current total even when the collider is
        // not a coin.
        power.Check(scoreCoin);
    }

}
