using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Buy button for fighter skins: buys the skin centred in the skin carousel, or equips it when it
/// is owned. The equipped skin is saved as chrNum, its index in UFE.config.characters.
/// </summary>
public class SkinBuySystem : MonoBehaviour, IPointerClickHandler
{
    [Serializable]
    public class Skins
    {
        public string skinName;

        public int value;

        public Sprite skinSprite;

        public Image tickImage;

        public bool isPurchased;
    }

    public List<SkinBuySystem.Skins> skinler = new List<SkinBuySystem.Skins>();

    public int index;

    /// <summary>
    /// Skin 0 is the free default; any other is owned once "UserSkin" plus its name holds a value.
    /// </summary>
    public void CheckIsPurchased(int i)
    {
        skinler[i].isPurchased = i == 0 || PlayerPrefs.GetString("UserSkin" + skinler[i].skinName) != string.Empty;
    }

    public void GetSkinIndex(int i)
    {
        index = i;
    }

    public void OnPointerClick(PointerEventData data)
    {
        CheckIsPurchased(index);
        if (!skinler[index].isPurchased)
        {
            int userMoney = PlayerPrefs.GetInt("UserMoney");
            // Too few coins: nothing changes.
            if (userMoney < skinler[index].value)
            {
                return;
            }
            PlayerPrefs.SetInt("UserMoney", userMoney - skinler[index].value);
            GameObject.Find("UserMoney").GetComponent<Text>().text = PlayerPrefs.GetInt("UserMoney") + " C";
            PlayerPrefs.SetString("UserSkin" + skinler[index].skinName, skinler[index].skinName);
            skinler[index].isPurchased = true;
            skinler[index].tickImage.GetComponent<CanvasGroup>().alpha = 1f;
        }
        // characters[0] is the training dummy, so skin i is character i + 1.
        PlayerPrefs.SetInt("chrNum", index + 1);
    }
}
