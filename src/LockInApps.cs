/*
 * On first launch, writes default saved values once: marks setup done, records ads as not removed,
 * and starts the rating flag, counters and coins (coins at 100).
 */
using Soomla.Store;
using UnityEngine;

public class LockInApps : MonoBehaviour {
    // Use this for initialization
    void Start() {

        if (PlayerPrefsX.GetBool("isFirstTime") == false)

        {
            PlayerPrefsX.SetBool("isFirstTime", true);
            // Remove Ads not purchased yet
            PlayerPrefsX.SetBool("cartransporter_unlock_remove_ads", false);
            PlayerPrefs.SetInt("rating_dialog", 0);
            PlayerPrefs.SetInt("trackcounter", 1);
            PlayerPrefs.SetInt("truckcounter", 0);
            PlayerPrefs.SetInt("stringToStoreCoins", 100);
        }
    }
}
