using UnityEngine;

/// <summary>
/// Shows the tornado while tornadoes are enabled, out at sea.
/// </summary>
public class Tornado : MonoBehaviour
{
    public static Tornado instance;
    public GameObject tornado;
    public bool enableTornadoes;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        tornado.SetActive(enableTornadoes);
    }

    public void EnableTornado()
    {
        enableTornadoes = true;
    }

    public void DisableTornado()
    {
        enableTornadoes = false;
    }
}
