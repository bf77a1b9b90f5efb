/*
 * Starts the Heyzap SDK, offers methods to show interstitial and rewarded ads, and grants a reward
 * when a rewarded ad completes. Update registers a display listener each frame; on a complete
 * result it adds 500 to the saved UserMoney and reveals the reward panel found in Start.
 */
using Heyzap;
using UnityEngine;

public class HeyzapReklamSistemi : MonoBehaviour
{

    /// <summary>
    /// Found by name in Start except in the TrainingRoom scene, where it keeps whatever was set
    /// before.
    /// </summary>
    public GameObject odulEkrani;
    public void Awake()
    {
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
    }
    void Start()
    {


        if (Application.loadedLevelName != "TrainingRoom")
        {
            odulEkrani = GameObject.Find("OdulEkrani");
        }

    }


    public void IntersitialShow()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
        }
        else
        {
            Heyzap.HZInterstitialAd.Fetch();
            Heyzap.HZInterstitialAd.Show();
        }
       
    }
    public void RewardedShow()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
            Heyzap.HZIncentivizedAd.Fetch();
            Heyzap.HZIncentivizedAd.Show();
        }
    }
    /// <summary>
    /// Reads, increments and rewrites the stored balance, for example 1200 becomes 1700, then makes
    /// the panel visible and clickable.
    /// </summary>
    public void RewardedOdul()
    {
        int money = PlayerPrefs.GetInt("UserMoney");
        money += 500;
        PlayerPrefs.SetInt("UserMoney", money);
        odulEkrani.GetComponent<CanvasGroup>().alpha = 1;
        odulEkrani.GetComponent<CanvasGroup>().interactable = true;
        odulEkrani.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }
   
    void Update()
    {
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            if (adState.Equals("incentivized_result_complete"))
            {
                RewardedOdul();
            }
            else if (adState.Equals("incentivized_result_incomplete"))
            {

            }

        };

        HZIncentivizedAd.SetDisplayListener(listener);
      
    }

}
