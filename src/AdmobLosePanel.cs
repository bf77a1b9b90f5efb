/*
 * Removes any banner on start, then a coroutine requests an interstitial, checks readiness once
 * per second and shows it when ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdmobLosePanel : MonoBehaviour
{
    void Start()
    {
        Prime31.AdMob.destroyBanner();
        StartCoroutine("ReklamGetir");
    }

    IEnumerator ReklamGetir()
    {
        bool wait = true;
        Prime31.AdMob.requestInterstitial(string.Empty, "ca-app-pub-0000000000000000/0000000000");


        while (wait)
        {
            // The loop ends only when the ad reports ready, with no timeout.
            wait = !Prime31.AdMob.isInterstitialReady();
            yield return new WaitForSeconds(1);
        }

        if (!wait)
        {
            Prime31.AdMob.displayInterstitial();
        }
    }


}
