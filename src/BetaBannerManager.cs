/*
 * Keeps one instance across scene loads: the first to reach Start is stored and kept, and later
 * copies destroy their object.
 */
using UnityEngine;

public class BetaBannerManager : MonoBehaviour
{
    public static BetaBannerManager BannerManager;
    private void Awake()
    {
    }

    void Start()
    {
        if (BannerManager == null)
        {
            BannerManager = this;
            DontDestroyOnLoad(this);
        }
        else
            Destroy(this.gameObject);
    }

    void Update()
    {
    }
}
