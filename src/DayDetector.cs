/*
 * On start, the code shows a first-entry panel or runs a daily reward check, using PlayerPrefs to
 * remember state between sessions. The daily check reads a stored date string and compares it with
 * the current time. When at least one whole day has passed, it opens the reward panel, stores the
 * new time and adds one to the entry counter. When no date is stored, it saves today's date, sets
 * the counter to 1 and opens the panel one second later through Delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayDetector : MonoBehaviour {

    public CanvasGroup rewardPanel;
    public Text yaziIci;
    public GameObject ilkGirisPanel, santaPanel, menuKarakter;
    void Start()
    {
        // This replaces any inspector value with the child named "yaziIci" under rewardPanel, so
        // rewardPanel must be assigned before Start runs.
        yaziIci = rewardPanel.transform.FindChild("yaziIci").GetComponent<Text>();
        // A missing key also reads 0, so the first-entry panel shows and the daily check is
        // skipped; saving it sends the next entry to the daily check.
        if (PlayerPrefs.GetInt("KGirisSayi") == 0)
        {
            ilkGirisPanel.SetActive(true);
            PlayerPrefs.SetInt("KGirisSayi", 1);
        }
        else
        {
            dayCheck();
        }
    }

    public void GoToMarket()
    {
        Application.LoadLevel("MarketSahne");
    }

    public void IlkGirisTutorialAt()
    {
        Application.LoadLevel("TrainingRoomTutorial");
    }
	// Update is called once per frame
	void Update ()
    {
    
	}
    public void dayCheck()
    {

        string _lastDay = PlayerPrefs.GetString("PlayDate");

        if (_lastDay != string.Empty)
        {
            // The string is parsed with the current culture, so it must be readable in both stored
            // formats: the date-only form and the full date-time form.
            System.DateTime _lastDayDate = System.Convert.ToDateTime(_lastDay);
            System.DateTime _currDayDate = System.DateTime.Now;
            Debug.Log("LastDay: " + _lastDayDate);
            Debug.Log("CurrDay: " + _currDayDate);
           
            // Days counts whole 24-hour spans, not calendar days. For example, a last visit at
            // 23:00 and a current time of 22:00 the next day give 0, so no reward.
            int CompareValue = _currDayDate.Subtract(_lastDayDate).Days;
            if (CompareValue >= 1)
            {
                Debug.Log("New Reward!");

                //Show Reward Panel

                rewardPanel.alpha = 1.0f;
                rewardPanel.interactable = true;
                rewardPanel.blocksRaycasts = true;
                rewardPanel.GetComponent<EMOpenCloseMotion>().Open(true);



                //Update playDate
                string _date = System.Convert.ToString(_currDayDate);
                // Here the full date and time are stored, so the next reward needs a further 24
                // hours from this moment.
                PlayerPrefs.SetString("PlayDate", _date);
                int _girisSayisi = PlayerPrefs.GetInt("GirisSayisi");
                _girisSayisi += 1;
                PlayerPrefs.SetInt("GirisSayisi", _girisSayisi);
            }
        }
        else if(_lastDay == string.Empty)
        {
            //Update playDate
            Invoke("Delay", 1f);
            // The panel opens through the one-second Invoke above. Only the date is stored, so it
            // parses as midnight, and any time on the next calendar day yields Days of at least 1.
            PlayerPrefs.SetString("PlayDate", System.DateTime.Now.ToShortDateString());
            print("adamin ilk girisi reward ver");
            PlayerPrefs.SetInt("GirisSayisi", 1);
        }
    }
    public void Delay()
    {
        rewardPanel.alpha = 1.0f;
        rewardPanel.interactable = true;
        rewardPanel.blocksRaycasts = true;
        rewardPanel.GetComponent<EMOpenCloseMotion>().Open(true);
    }
}
