/*
 * Scrolls a ScrollRect sideways while a flag is set. GoLeft or GoRight raises the flag, Update
 * shifts horizontalNormalizedPosition by 0.01 each frame, and a queued LeftFalse or RightFalse
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetectorForOpponent : MonoBehaviour
{
    public ScrollRect kaydirma;
    public bool left;
    public bool right;

    void Start()
    {

    }
    public void GoLeft()
    {
        left = true;
    }
    public void GoRight()
    {
        right = true;
    }
    public void LeftFalse()
    {
        left = false;
    }
    public void RightFalse()
    {
        right = false;
    }


    void Update()
    {
        if (left)
        {
            kaydirma.horizontalNormalizedPosition -= 0.01f;
            // The first queued call lands 0.5 s later; at 60 fps that is about 30 steps, or 0.3 of
            // the scroll range.
            Invoke("LeftFalse", 0.5f);
        }
        if (right)
        {
            kaydirma.horizontalNormalizedPosition += 0.01f;
            Invoke("RightFalse", 0.5f);
        }
    }
}
