/*
 * Persistent component that runs rewarded and interstitial ads through the AMR SDK and pays an
 * in-game money reward. Awake keeps one instance across scenes and wires the watch-ad buttons.
 * Start starts the SDK and registers the dismiss and complete callbacks, and Gecikme requests new
 * ads whenever one is missing or used. Completing a rewarded video sets videoCompleted; the
 * dismiss callback then either sets isWatched in endless mode or raises giveReward, which Update
 * pays on a later frame through giveRewardFunc.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using AMR;


public class Amr_Scene : MonoBehaviour
{

    #region App ID

        private const string iOSApplicationId = "YOUR_IOS_APPLICATION_ID";

        private const string AndroidApplicationId = "YOUR_ANDROID_APPLICATION_ID";


        private const string iOSBannerZoneId = "YOUR_IOS_BANNER_ZONE_ID";

        private const string AndroidBannerZoneId = "YOUR_ANDROID_BANNER_ZONE_ID";


        private const string iOSInterstitialZoneId = "YOUR_IOS_INTERSTITIAL_ZONE_ID";

        private const string AndroidInterstitialZoneId = "YOUR_ANDROID_INTERSTITIAL_ZONE_ID";


        private const string iOSRewardedVideoZoneId = "YOUR_IOS_REWARDED_VIDEO_ZONE_ID";

        private const string AndroidRewardedVideoZoneId = "YOUR_ANDROID_REWARDED_VIDEO_ZONE_ID";
    #endregion

    #region Getters
    AMRSDK AMRSdk;

    /// <summary>
    /// Read only by hideBanner, whose null-conditional call skips a null view.
    /// </summary>
    AMRBannerView BannerView;

    AMRInterstitialView InterstitialView;

    AMRRewardedVideoView RewardedVideoView;

    /// <summary>
    /// success is the reward screen that giveRewardFunc reveals; sandik is a chest object that
    /// Update, in MainMenu, shows only while a rewarded video is ready.
    /// </summary>
    public GameObject success;
    public GameObject sandik;
    public bool isReady;
    /// <summary>
    /// giveReward is raised by didDismissRewardedVideo and consumed by Update; videoCompleted
    /// carries the complete callback's result to the dismiss callback.
    /// </summary>
    public bool giveReward;
    bool videoCompleted;
    /// <summary>
    /// isWatched is static so game code can read it without a reference; kept holds the single
    /// instance that survives scene loads.
    /// </summary>
    public static bool isWatched;
    static Amr_Scene kept;

    #endregion

    #region Buttons

    public Button reklamIzleMarket; 
    public Button reklamIzleMainMenu; 

    #endregion
    #region Timers

        /// <summary>
        /// Seconds gathered since the last once-a-second check in Update, reset to 0 after each
        /// check.
        /// </summary>
        public float timer;
        /// <summary>
        /// Unity calls this with the build index after each scene load. References to objects of an
        /// unloaded scene are lost, so index 0 finds the reward screen and chest again and restarts
        /// the SDK, and index 5 finds the market watch-ad button and attaches ReklamGoster.
        /// </summary>
        public void OnLevelWasLoaded(int level)
        {
            if(level == 0)
            {
                print("sadasdsadas");
                success = GameObject.Find("OdulEkrani");
                sandik = GameObject.Find("ChestBul");
                // Kept hidden until Update finds a rewarded video ready.
                sandik.SetActive(false);
                AMRSDK.startWithConfig(new AMRSdkConfig()
                {
                    ApplicationIdAndroid = AndroidApplicationId,
                    
                    InterstitialIdAndroid = AndroidInterstitialZoneId,
                    RewardedVideoIdAndroid = AndroidRewardedVideoZoneId,
                    
                });
                enabled = true;
               

            }

            if(level == 5)
            {
                print("market sahne yüklendi");
                enabled = true;
                reklamIzleMarket = GameObject.FindGameObjectWithTag("ReklamIzleMarket").GetComponent<Button>();
                success = GameObject.Find("OdulEkrani");
                // Each load of this scene brings a fresh button, so one listener is added per
                // load.
                reklamIzleMarket.onClick.AddListener(() =>
                {
                    ReklamGoster();
                });
            }

        }

        private void Awake()
        {
            // Persisting means Awake and Start run only on the first scene; later scenes are
            // handled in OnLevelWasLoaded. The copy that a later load of MainMenu brings gives way
            // to the kept one.
            if (kept)
            {
                DestroyImmediate(gameObject);
                return;
            }
            kept = this;
            DontDestroyOnLoad(this.gameObject);

            // Scenes are matched by substring of the scene name, so any name containing MainMenu
            // matches.
            if (Application.loadedLevelName.Contains("MainMenu"))
            {
                success = GameObject.Find("OdulEkrani");
                sandik = GameObject.Find("ChestBul");

                reklamIzleMainMenu = GameObject.FindGameObjectWithTag("reklambut").GetComponent<Button>();
                reklamIzleMainMenu.onClick.AddListener(() =>
                {
                    ReklamGoster();

                });
                sandik.SetActive(false);
            }
            if(Application.loadedLevelName.Contains("MarketSahne"))
            {
                reklamIzleMarket = GameObject.FindGameObjectWithTag("ReklamIzleMarket").GetComponent<Button>();
                success = GameObject.Find("OdulEkrani");
                // In the market the chest reference points at a different object than in the main
                // menu.
                sandik = GameObject.Find("SandikButton");
                reklamIzleMarket.onClick.AddListener(() =>
                {
                    ReklamGoster();
                });

            }

        }


        // Use this for initialization
        void Start()
        {


            // The callbacks below must be registered for dismiss and complete events to reach this
            // object.
            AMRSDK.startWithConfig(new AMRSdkConfig()
            {
                ApplicationIdAndroid = AndroidApplicationId,

                InterstitialIdAndroid = AndroidInterstitialZoneId,
                RewardedVideoIdAndroid = AndroidRewardedVideoZoneId,

            });
            AMRSDK.setOnInterstitialDismiss(didDismissInterstitial);

            
            AMRSDK.setOnRewardedVideoDismiss(didDismissRewardedVideo);

            AMRSDK.setOnRewardedVideoComplete(didCompleteRewardedVideo);
        }
        /// <summary>
        /// Requests a fresh interstitial and rewarded video. Called after an interstitial is shown
        /// or dismissed, after each rewarded video dismiss, when a rewarded video is asked for but
        /// not ready, and from Update's once-a-second check.
        /// </summary>
        public void Gecikme()
        {
            
                AMRSDK.loadInterstitial();
                AMRSDK.loadRewardedVideo();
           
            
        }





        /// <summary>
        /// Passes Unity's pause and resume to the SDK: pause then stop when paused, start then
        /// resume on return.
        /// </summary>
        void OnApplicationPause(bool paused)
        {

            if (paused)
            {
                AMRSDK.onPause();
                AMRSDK.onStop();
            }
            else
            {
                AMRSDK.onStart();
                AMRSDK.onResume();
            }

        }

        void OnApplicationQuit()
        {
            AMRSDK.onDestroy();

        }




    public void showBanner()
    {
        

    }

    public void hideBanner()
    {

        BannerView?.hideBanner();

    }

    /// <summary>
    /// Shows an interstitial if one is loaded; in both cases it requests the next ads so a later
    /// call can find one ready.
    /// </summary>
    public void OyunIciReklam()
    {
        if(AMRSDK.isInterstitialReady())
        {
            
            AMRSDK.showInterstitial();
            Gecikme();
            
        }
        else
        {
            Gecikme();
        }
    }


    #endregion
    #region rewarded video
    /// <summary>
    /// Polls about once a second rather than every frame: timer collects deltaTime, so with frames
    /// of 0.016 s about 63 frames pass before it reaches 1.
    /// </summary>
    public void Update()
    {  

        timer += Time.deltaTime;

       
        if (timer >= 1)
        {
            
           
                if (Application.loadedLevelName.Contains("MainMenu"))
                {
                    sandik.SetActive(AMRSDK.isRewardedVideoReady());
                    // If the button reference was lost it is found again by tag. Both branches
                    // remove all listeners before adding ReklamGoster, so checks that repeat every
                    // second leave the button with one listener.
                    if(reklamIzleMainMenu == null)
                    {
                        reklamIzleMainMenu = GameObject.FindGameObjectWithTag("reklambut").GetComponent<Button>();
                        reklamIzleMainMenu.onClick.RemoveAllListeners();
                        reklamIzleMainMenu.onClick.AddListener(() =>
                        {
                            ReklamGoster();

                        });
                    }
                    else
                    {
                        reklamIzleMainMenu.onClick.RemoveAllListeners();
                        reklamIzleMainMenu.onClick.AddListener(() =>
                        {
                            ReklamGoster();

                        });
                    }
                    

                }

            
            

                // Keeps requesting a rewarded video until one is ready.
                if (!AMRSDK.isRewardedVideoReady())
                {

                    Gecikme();


                }


            

            timer = 0;
        }
        
        
        // Pays the reward on the Update after the dismiss callback raised the flag.
        if(giveReward) // ödülü verir
        {
            giveRewardFunc();
        }
    }
    

   
   

    /// <summary>
    /// Handler of the watch-ad buttons: shows a rewarded video if one is ready, otherwise requests
    /// one and returns without showing anything.
    /// </summary>
    public void ReklamGoster()
    {
        if(!AMRSDK.isRewardedVideoReady())
        {
            Gecikme();
            return;
        }
        else
        {
            AMRSDK.showRewardedVideo();
        }
    
    }

    public void didCompleteRewardedVideo()
    {
      
      // Finishing the video earns the reward that dismiss pays; in endless mode it also sets the
      // static flag for the game to read.
      videoCompleted = true;
      if(EndlessSystem.isEndless == true)
        {
            isWatched = true;
            Gecikme();
        }
    }

    /// <summary>
    /// Called by the SDK when a rewarded video closes. Clearing videoCompleted means the next video
    /// must be completed again before it pays.
    /// </summary>
    public void didDismissRewardedVideo()
    {
        Debug.Log("Rewarded Video Dismissed");
        // Dismiss pays the reward only for a video that was completed.
        if(!videoCompleted)
        {
            Gecikme();
            return;
        }
        videoCompleted = false;
        // Endless mode takes its reward through isWatched instead of money.
        if(EndlessSystem.isEndless == true)
        {
            isWatched = true;
            Gecikme();
        }
        else
        {
            Debug.Log("Rewarded Video Completed");
            print("Rewarded Video Completed");

            giveReward = true;
            Gecikme();
        }
        
      
    }

    public void didDismissInterstitial()
    {
      
        Gecikme();
    }

    /// <summary>
    /// Clears the flag first so Update pays once per completed video. It then makes the reward
    /// screen's CanvasGroup visible and clickable and adds 500 to the stored money, for example
    /// 1200 becomes 1700; a missing key reads as 0, giving 500.
    /// </summary>
    public void giveRewardFunc()
    {
        
        giveReward = false;

        success.GetComponent<CanvasGroup>().alpha = 1;
        success.GetComponent<CanvasGroup>().interactable = true;
        success.GetComponent<CanvasGroup>().blocksRaycasts = true;

        int hesap = PlayerPrefs.GetInt("UserMoney");
        hesap += 500;
        PlayerPrefs.SetInt("UserMoney", hesap);
    }

    #endregion
}
