// Stand-in for a UI-motion asset's panel component: Open shows the panel at once, with no motion.
using UnityEngine;

public class EMOpenCloseMotion : MonoBehaviour
{
    public void Open(bool ignoreTimeScale)
    {
        gameObject.SetActive(true);
        Debug.Log(name + " opened");
    }
}
