/*
 * Sets the attached Text at Start to one of five inspector strings, chosen by the device's system
 * language. English, Turkish, Russian, Portuguese and Spanish map to their own fields, and any
 * other language falls back to the English string.
 */
using UnityEngine;
using UnityEngine.UI;

public class localizationManager : MonoBehaviour
{
    public string eng;

    public string tur;

    public string ru;

    public string por;

    public string isp;

    /// <summary>
    /// Every switch branch overwrites this before it is used.
    /// </summary>
    private string yazi = "start";

    private void Start()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                this.yazi = this.eng;
                break;
            case SystemLanguage.Turkish:
                this.yazi = this.tur;
                break;
            case SystemLanguage.Russian:
                this.yazi = this.ru;
                break;
            case SystemLanguage.Portuguese:
                this.yazi = this.por;
                break;
            case SystemLanguage.Spanish:
                this.yazi = this.isp;
                break;
            default:
                this.yazi = this.eng;
                break;
        }
        base.GetComponent<Text>().text = this.yazi;
    }

    private void Update()
    {
    }
}
