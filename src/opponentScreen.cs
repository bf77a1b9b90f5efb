/*
 * Drives the opponent selection screen. Saved "rakipID" is the highest unlocked opponent slot.
 * Slots above it are dimmed and their names hidden. Picking an unlocked slot updates the shared
 * material texture, the name text, karakterSec.rakip and the random items, while a locked pick
 * plays a warning animation. Basla shows the loading object and loads scene 2 after three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class opponentScreen : MonoBehaviour {

    public Material mt;
    public Texture2D[] tex;

    public Text opponent_text;
    private int index;
    public Animator uyari;
    public GameObject loading, opponentKarakter, randomItemManager;
    public List<int> tiklananid = new List<int>();
	void Start () {
        if (PlayerPrefs.HasKey("rakipID"))
        {
            index = PlayerPrefs.GetInt("rakipID");

            mt.mainTexture = tex[index];
            opponent_text.text = tex[index].name;
        }
        else
        {
            // With no saved key, index keeps its default of 0, so only the first opponent is
            // unlocked.
            mt.mainTexture = tex[index];
            opponent_text.text = tex[index].name;
        }
        // Every scene object named "Panel (i)" from index+1 to tex.Length-1 must exist. For
        // example, index 2 with five textures dims panels 3 and 4.
        for (int i = index + 1; i < tex.Length; i++)
        {
            GameObject panel = GameObject.Find("Panel (" + i.ToString() + ")");
            Transform image = panel.transform.Find("Image");
            Color newColor = Color.white;
            newColor.a = 0.5f;
            image.gameObject.GetComponent<Image>().color = newColor;
            Transform text = panel.transform.Find("Text");
            text.gameObject.GetComponent<Text>().text = "???????";
            text.gameObject.GetComponent<Text>().color = newColor;

        }
        // Slots are offset by 3 into the character list, so slot 0 maps to character 3.
        karakterSec.rakip = index + 3;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void SetMt(int id)
    {
        if (id <= index)
        {
            mt.mainTexture = tex[id];
            opponent_text.text = tex[id].name;
            karakterSec.rakip = id + 3;
            randomItemManager.GetComponent<ObjectManagerForGame>().MakeItRandom(tex[id].name);
        }
        else
        {
            uyari.Play("uyariAnim");
        }
    }

    public void GetNewChars(int charIndex)
    {
        // This sets a raw character index, with no offset and no unlock check.
        karakterSec.rakip = charIndex;
    }

    public void Basla()
    {
        loading.SetActive(true);
        Invoke("baslaSayac",3   );
    }

    void baslaSayac()
    {
        Application.LoadLevel(2);
    }
}
