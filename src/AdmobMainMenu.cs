/*
 * Replaces any banner with a bottom-centered smart banner, then shows one interstitial once it is
 * ready; once the static flag is set, later Starts skip the request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdmobMainMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so it stays set across scene loads and component instances.
    /// </summary>
    public static bool izlendi;

    void Start()
    {
        Prime31.AdMob.destroyBanner();
        Prime31.AdMob.createBanner("ca-app-pub-0000000000000000/0000000000", string.Empty, Prime31.AdMobBanner.SmartBanner, Prime31.AdMobLocation.BottomCenter);
        StartCoroutine("ReklamGetir");
    }

    void Update()   
    {

    }
    IEnumerator ReklamGetir()
    {
        if (izlendi==false)
        {bool wait = true;
        Prime31.AdMob.requestInterstitial(string.Empty, "ca-app-pub-0000000000000000/0000000000");
        while (wait)
        {
            wait = !Prime31.AdMob.isInterstitialReady();
            yield return new WaitForSeconds(1);
        }
        if (!wait)
        {
            // Set before display, so later menu loads skip the request.
            izlendi = true;
            Prime31.AdMob.displayInterstitial();
        }
        }
    }
}
