using UnityEngine;
using UnityEngine.UI;
public class AnaMenuGold : MonoBehaviour {
    public Text goldText;
	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteKey("Can");
		EndlessSystem.isEndless=false;
		EndlessSystem.rakip=0;
    }
    public void OnLevelWasLoaded(int level)
    {
    }
    // Update is called once per frame
    void Update () {
        // Rebuilt every frame; an unsaved balance shows as 0 C.
        goldText.text = PlayerPrefs.GetInt("UserMoney") + " C";
     }
}
