using UnityEngine;

public class CoinCollection : MonoBehaviour
{
    /// <summary>
    /// Running total for this object; it is never reset here.
    /// </summary>
    private int scoreCoin;
    public PowerupandCoins power;

    private void OnTriggerEnter(Collider other)
    {
        // Only a magnet pulls coins in; a pulled coin is taken so the ship cannot count it again.
        if (other.gameObject.tag == "Coin" && power.magnet1)
        {
            scoreCoin += 1;
            Destroy(other.gameObject);
        }
        // Runs on every trigger entry, so power sees the current total even when the collider is
        // not a coin.
        power.Check(scoreCoin);
    }

}
