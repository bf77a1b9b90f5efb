using UnityEngine;

/// <summary>
/// Endless mode's state, shared across scenes: whether it is on and the opponent reached.
/// </summary>
public class EndlessSystem : MonoBehaviour
{
    public static bool isEndless;
    public static int rakip;
}
