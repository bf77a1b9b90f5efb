/*
 * Turns one line of player input into an action on the running scenes. Run splits the line into a
 * command word and an argument, looks objects up by name, acts through Host, and then gives the
 * game one frame. Errors and help go through Say, so a bad line prints a message and keeps the
 * session going without a frame. Only quit returns false, which ends Program's read loop. Describe
 * builds the one-line report that show prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's actions, a command a line: load, click, center, wait, show, end, pause, resume,
/// quit. Each action is followed by a frame, as the game goes on while the player acts.
/// </summary>
public static class Commands
{
    // Returns false when the app closes.
    public static bool Run(string line)
    {
        // Splitting at the first space only keeps names that contain spaces whole: "click Panel
        // (0)" gives the command "click" and the argument "Panel (0)".
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            // A blank line becomes a single empty word after Trim and Split, so it does nothing
            // and runs no frame.
            case "":
                return true;
            case "load":
                // A number is taken as a build index. A name is checked first, so an unknown one
                // is reported instead of being passed to LoadLevel.
                if (int.TryParse(argument, out int index))
                    Application.LoadLevel(index);
                else if (Host.SceneIndex(argument) < 0)
                    return Say("no scene " + argument);
                else
                    Application.LoadLevel(argument);
                // The load takes effect at the end of this frame; the next is the new scene's first.
                Host.Frame();
                break;
            case "click":
                // GameObject.Find sees only active objects, so a button under an inactive panel
                // cannot be clicked until that panel is shown.
                if (!(GameObject.Find(argument) is GameObject target))
                    return Say("no active object " + argument);
                Host.Tap(target);
                break;
            case "center":
                GameObject slot = GameObject.Find(argument);
                // Climbs from the slot through its strip to the carousel, whose Buyut child marks
                // the centre, which is the layout Scenes.Carousel builds. A missing object, or a
                // slot without a Detector, gives null.
                Transform trigger = slot?.GetComponent<Detector>()?.transform.parent.parent.Find("Buyut");
                if (trigger == null)
                    return Say("no carousel slot " + argument);
                Host.Touch(trigger.GetComponent<Collider2D>(), slot);
                break;
            case "wait":
                // The invariant culture makes "wait 0.5" mean half a second in any locale. Text
                // that is not a number makes float.Parse throw. The case returns before the
                // closing frame.
                Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                return true;
            case "show":
                return Say(Describe(Host.FindAny(argument)) ?? "no object " + argument);
            case "end":
                // Only TrainingRoom builds an EndScreen, and it builds it inactive, so it is
                // looked up with FindAny rather than Find.
                if (!(Host.FindAny("EndScreen") is GameObject endScreen))
                    return Say("no fight in this scene");
                endScreen.SetActive(true);
                break;
            case "pause":
            case "resume":
                Host.Broadcast("OnApplicationPause", words[0] == "pause");
                break;
            case "quit":
                Host.Broadcast("OnApplicationQuit");
                return false;
            default:
                return Say("commands: load SCENE, click NAME, center NAME, wait SECONDS, show NAME, end, pause, resume, quit");
        }
        // Each command that breaks out of the switch gets one frame here, so load, which already
        // ran one, runs two.
        Host.Frame();
        return true;
    }

    /// <summary>
    /// Always true, so a message never ends the session, and callers that return it skip the
    /// closing frame.
    /// </summary>
    static bool Say(string text)
    {
        Console.WriteLine(text);
        return true;
    }

    // The object, active or not, and the state of its components.
    static string Describe(GameObject target)
    {
        if (target == null)
            return null;
        var parts = new List<string> { target.name + (target.activeSelf ? string.Empty : " (inactive)") };
        if (target.transform.parent != null)
            parts.Add("under " + target.transform.parent.name);
        // The sum of the two magnitudes is zero only when both are zero, so an object at (0, 3, 0)
        // with no rotation is still reported.
        if (target.transform.position.magnitude + target.transform.localEulerAngles.magnitude > 0)
            parts.Add("position " + target.transform.position + ", rotation " + target.transform.localEulerAngles);
        if (target.GetComponent<RectTransform>() is RectTransform rect)
            parts.Add("anchored " + rect.anchoredPosition3D);
        if (target.GetComponent<Text>() is Text text)
            parts.Add("text \"" + text.text + "\", alpha " + text.color.a.ToString("0.00"));
        if (target.GetComponent<CanvasGroup>() is CanvasGroup group)
            parts.Add("canvas group alpha " + group.alpha.ToString("0.00"));
        if (target.GetComponent<Image>() is Image image)
            parts.Add("image " + image.sprite?.name + " alpha " + image.color.a.ToString("0.00"));
        if (target.GetComponent<Canvas>() is Canvas canvas)
            parts.Add("sorting order " + canvas.sortingOrder);
        if (target.GetComponent<Animator>() is Animator animator)
            parts.Add("animator state " + (animator.state ?? "none"));
        if (target.GetComponent<Renderer>()?.material is Material material)
            parts.Add("texture " + material.mainTexture?.name + ", offset " + material.GetTextureOffset("_MainTex"));
        if (target.GetComponent<ScrollRect>() is ScrollRect scroll)
            parts.Add("scroll position " + scroll.horizontalNormalizedPosition.ToString("0.00"));
        if (target.GetComponent<BuySystem>() is BuySystem buySystem)
            parts.Add("BuySystem " + (buySystem.enabled ? "enabled" : "disabled"));
        if (target.GetComponent<SetSystem>() is SetSystem set)
            parts.Add("SetSystem rootParent " + set.rootParent?.name);
        if (target.transform.childCount > 0)
            parts.Add("children: " + string.Join(", ", Enumerable.Range(0, target.transform.childCount).Select(target.transform.GetChild)
                .Select(c => c.name + (c.gameObject.activeSelf ? string.Empty : " (inactive)"))));
        return string.Join("; ", parts);
    }
}
