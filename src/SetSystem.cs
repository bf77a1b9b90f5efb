using UnityEngine;

/// <summary>
/// A gear set fitted to one bone of a fighter; its children are the gear models, named after the
/// gear or the character that wears them.
/// </summary>
public class SetSystem : MonoBehaviour
{
    public GameObject rootParent;
    public string karakterIsim;
    public static string rakipIsmiAl;

    /// <summary>
    /// Shows the models whose name holds isim and hides the others.
    /// </summary>
    public void IsimliRakipAc(string isim)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(transform.GetChild(i).name.Contains(isim));
        }
    }
}
