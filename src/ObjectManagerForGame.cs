/*
 * Dresses a character in equipment sets: a clone of each of five set prefabs (two hands, two feet,
 * head) is parented to the matching body bone with its local transform reset. Start and Cikar both
 * do this fitting and then apply scene-specific fixes, chosen by substrings of the loaded scene
 * name. These fixes set poses for helmet, Santa Hat and cape children of the head clone and set
 * the rootParent of each clone's SetSystem. Cikar destroys the current clones first, so calling it
 * after the prefab fields change fits the new sets. MakeItRandom pushes a character name to all
 * five clones and needs Start to have created them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObjectManagerForGame : MonoBehaviour
{
    /// <summary>
    /// Static so the product list that ShopProducts.BackToMenu assigns outlives the change to the
    /// MainMenu scene.
    /// </summary>
    public static List<ShopProducts.Products> shopProducts = new List<ShopProducts.Products>();

    /// <summary>
    /// Body bones that the set clones are parented to; the clones sit at their local origin, so
    /// they follow these bones.
    /// </summary>
    public GameObject leftHand;

    public GameObject rightHand;

    public GameObject head;

    public GameObject leftFoot;

    public GameObject rightFoot;

    /// <summary>
    /// Prefabs cloned for each body part. Cikar clones whatever these hold at the time, so changing
    /// them and then calling Cikar changes the fitted sets.
    /// </summary>
    public GameObject leftHandSet;

    public GameObject rightHandSet;

    public GameObject headSet;

    public GameObject leftFootSet;

    public GameObject rightFootSet;

    /// <summary>
    /// The live clones. Each is replaced by Cikar, and MakeItRandom reads their SetSystem
    /// components.
    /// </summary>
    private GameObject tempHeadSet;

    private GameObject tempRightFootSet;

    private GameObject tempLeftFootSet;

    private GameObject tempLeftHandSet;

    private GameObject tempRightHandSet;

    /// <summary>
    /// Cape children found directly under the head clone; filled by Start and refilled by Cikar
    /// after clearing.
    /// </summary>
    public List<GameObject> capes = new List<GameObject>();

    /// <summary>
    /// The fitted set instances; Cikar replaces them with the new ones.
    /// </summary>
    public List<GameObject> kiyafetler = new List<GameObject>();

    public List<string> isimler = new List<string>();

    /// <summary>
    /// Instantiate returns clones without a parent, so each clone is parented to its bone first.
    /// Its local position, rotation and scale are set afterwards so they are relative to the bone.
    /// The head clone gets a fixed tilt instead of zero rotation.
    /// </summary>
    private void Start()
    {
        this.tempRightHandSet = UnityEngine.Object.Instantiate<GameObject>(this.rightHandSet);
        this.tempLeftHandSet = UnityEngine.Object.Instantiate<GameObject>(this.leftHandSet);
        this.tempLeftFootSet = UnityEngine.Object.Instantiate<GameObject>(this.leftFootSet);
        this.tempRightFootSet = UnityEngine.Object.Instantiate<GameObject>(this.rightFootSet);
        this.tempHeadSet = UnityEngine.Object.Instantiate<GameObject>(this.headSet);
        this.tempLeftHandSet.transform.SetParent(this.leftHand.transform);
        this.tempRightHandSet.transform.SetParent(this.rightHand.transform);
        this.tempHeadSet.transform.SetParent(this.head.transform);
        this.tempLeftFootSet.transform.SetParent(this.leftFoot.transform);
        this.tempRightFootSet.transform.SetParent(this.rightFoot.transform);
        // Order in kiyafetler is right hand, left hand, left foot, right foot, head, the same as
        // in Cikar.
        this.kiyafetler.Add(this.tempRightHandSet);
        this.kiyafetler.Add(this.tempLeftHandSet);
        this.kiyafetler.Add(this.tempLeftFootSet);
        this.kiyafetler.Add(this.tempRightFootSet);
        this.kiyafetler.Add(this.tempHeadSet);
        this.tempRightHandSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempRightHandSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempRightHandSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempLeftHandSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempLeftHandSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempLeftHandSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempLeftFootSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempLeftFootSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempLeftFootSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempRightFootSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempRightFootSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempRightFootSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempHeadSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempHeadSet.transform.localEulerAngles = new Vector3(322.1315f, 357.8324f, 1.494379f);
        this.tempHeadSet.transform.localScale = new Vector3(1f, 1f, 1f);
        // These are substring tests, so a scene can pass several blocks in turn, and a later block
        // overrides an earlier one where they set the same thing.
        if (Application.loadedLevelName.Contains("MainMenu") || Application.loadedLevelName.Contains("skin") || Application.loadedLevelName.Contains("opponent") || Application.loadedLevelName.Contains("TrainingRoomTutorial"))
        {
            // Only direct children of the head clone are checked, by name substring.
            for (int i = 0; i < this.tempHeadSet.transform.childCount; i++)
            {
                if (this.tempHeadSet.transform.GetChild(i).name.Contains("Helmet"))
                {
                    this.tempHeadSet.transform.GetChild(i).gameObject.transform.localEulerAngles = new Vector3(311.0887f, 5.518822f, 89.61558f);
                }
                if (this.tempHeadSet.transform.GetChild(i).name.Contains("Santa Hat"))
                {
                    this.tempHeadSet.transform.GetChild(i).transform.localPosition = new Vector3(-0.1257f, 0.0056f, -0.0274f);
                    this.tempHeadSet.transform.GetChild(i).transform.localEulerAngles = new Vector3(130.574f, 0f, -90f);
                }
            }
        }
        // In TrainingRoom and EndlessMode scenes the SetSystem root is this object's parent;
        // opponent and tutorial scenes use this object itself.
        if (Application.loadedLevelName.Contains("TrainingRoom"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            // Replaces the head tilt set above with zero rotation.
            this.tempHeadSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        if (Application.loadedLevelName.Contains("EndlessMode"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempHeadSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        if (Application.loadedLevelName.Contains("opponent"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.gameObject;
        }
        // TrainingRoomTutorial has already passed the MainMenu-group and TrainingRoom blocks. In
        // that scene rootParent ends as this object, the head keeps the zero rotation from the
        // TrainingRoom block, and the Santa Hat takes this block's pose instead of the first one.
        if (Application.loadedLevelName.Contains("TrainingRoomTutorial"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            for (int j = 0; j < this.tempHeadSet.transform.childCount; j++)
            {
                if (this.tempHeadSet.transform.GetChild(j).name.Contains("Helmet"))
                {
                    this.tempHeadSet.transform.GetChild(j).gameObject.transform.localEulerAngles = new Vector3(311.0887f, 5.518822f, 89.61558f);
                }
                if (this.tempHeadSet.transform.GetChild(j).name.Contains("Santa Hat"))
                {
                    this.tempHeadSet.transform.GetChild(j).transform.localPosition = new Vector3(-0.1254f, -0.0217f, -0.0272f);
                    this.tempHeadSet.transform.GetChild(j).transform.localEulerAngles = new Vector3(86.998f, 0.668f, -89.411f);
                }
            }
        }
        // Capes are collected after all scene fixes and get one pose in every scene.
        for (int k = 0; k < this.tempHeadSet.transform.childCount; k++)
        {
            if (this.tempHeadSet.transform.GetChild(k).name.Contains("Cape"))
            {
                this.capes.Add(this.tempHeadSet.transform.GetChild(k).gameObject);
            }
        }
        foreach (GameObject capy in this.capes)
        {
            capy.transform.localPosition = new Vector3(0.1206001f, -0.1025f, 0.07140001f);
            capy.transform.localEulerAngles = new Vector3(54.51843f, 305.6778f, 48.66756f);
        }
    }

    /// <summary>
    /// Fits all five sets again from the current prefab fields. Destroy removes the old clones at
    /// the end of the frame, so for the rest of this frame they exist next to the new ones. Both
    /// lists are cleared so they hold only the new clones.
    /// </summary>
    public void Cikar()
    {
        UnityEngine.Object.Destroy(this.tempRightHandSet);
        UnityEngine.Object.Destroy(this.tempRightFootSet);
        UnityEngine.Object.Destroy(this.tempLeftHandSet);
        UnityEngine.Object.Destroy(this.tempLeftFootSet);
        UnityEngine.Object.Destroy(this.tempHeadSet);
        this.kiyafetler.Clear();
        this.capes.Clear();
        this.tempRightHandSet = UnityEngine.Object.Instantiate<GameObject>(this.rightHandSet);
        this.tempLeftHandSet = UnityEngine.Object.Instantiate<GameObject>(this.leftHandSet);
        this.tempLeftFootSet = UnityEngine.Object.Instantiate<GameObject>(this.leftFootSet);
        this.tempRightFootSet = UnityEngine.Object.Instantiate<GameObject>(this.rightFootSet);
        this.tempHeadSet = UnityEngine.Object.Instantiate<GameObject>(this.headSet);
        this.tempLeftHandSet.transform.SetParent(this.leftHand.transform);
        this.tempRightHandSet.transform.SetParent(this.rightHand.transform);
        this.tempHeadSet.transform.SetParent(this.head.transform);
        this.tempLeftFootSet.transform.SetParent(this.leftFoot.transform);
        this.tempRightFootSet.transform.SetParent(this.rightFoot.transform);
        this.kiyafetler.Add(this.tempRightHandSet);
        this.kiyafetler.Add(this.tempLeftHandSet);
        this.kiyafetler.Add(this.tempLeftFootSet);
        this.kiyafetler.Add(this.tempRightFootSet);
        this.kiyafetler.Add(this.tempHeadSet);
        this.tempRightHandSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempRightHandSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempRightHandSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempLeftHandSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempLeftHandSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempLeftHandSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempLeftFootSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempLeftFootSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempLeftFootSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempRightFootSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempRightFootSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.tempRightFootSet.transform.localScale = new Vector3(1f, 1f, 1f);
        this.tempHeadSet.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.tempHeadSet.transform.localEulerAngles = new Vector3(322.1315f, 357.8324f, 1.494379f);
        this.tempHeadSet.transform.localScale = new Vector3(1f, 1f, 1f);
        // The scenes are those of Start, but the Santa Hat gets the pose that Start applies only in
        // the tutorial.
        if (Application.loadedLevelName.Contains("MainMenu") || Application.loadedLevelName.Contains("skin") || Application.loadedLevelName.Contains("opponent") || Application.loadedLevelName.Contains("TrainingRoomTutorial"))
        {
            for (int i = 0; i < this.tempHeadSet.transform.childCount; i++)
            {
                if (this.tempHeadSet.transform.GetChild(i).name.Contains("Helmet"))
                {
                    this.tempHeadSet.transform.GetChild(i).gameObject.transform.localEulerAngles = new Vector3(311.0887f, 5.518822f, 89.61558f);
                }
                if (this.tempHeadSet.transform.GetChild(i).name.Contains("Santa Hat"))
                {
                    this.tempHeadSet.transform.GetChild(i).transform.localPosition = new Vector3(-0.1254f, -0.0217f, -0.0272f);
                    this.tempHeadSet.transform.GetChild(i).transform.localEulerAngles = new Vector3(86.998f, 0.668f, -89.411f);
                }
            }
        }
        // Merges the Start checks. TrainingRoom or EndlessMode give the parent as root, and
        // opponent or TrainingRoomTutorial give this object; the tutorial still ends with this
        // object because that test comes later.
        if (Application.loadedLevelName.Contains("TrainingRoom") || Application.loadedLevelName.Contains("EndlessMode"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.transform.parent.gameObject;
            this.tempHeadSet.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        if (Application.loadedLevelName.Contains("opponent") || Application.loadedLevelName.Contains("TrainingRoomTutorial"))
        {
            this.tempRightHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftHandSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempLeftFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempRightFootSet.GetComponent<SetSystem>().rootParent = base.gameObject;
            this.tempHeadSet.GetComponent<SetSystem>().rootParent = base.gameObject;
        }
        // Unlike Start, each cape is posed as soon as it is found.
        for (int j = 0; j < this.tempHeadSet.transform.childCount; j++)
        {
            if (this.tempHeadSet.transform.GetChild(j).name.Contains("Cape"))
            {
                this.capes.Add(this.tempHeadSet.transform.GetChild(j).gameObject);
                this.tempHeadSet.transform.GetChild(j).transform.localPosition = new Vector3(0.1206001f, -0.1025f, 0.07140001f);
                this.tempHeadSet.transform.GetChild(j).transform.localEulerAngles = new Vector3(54.51843f, 305.6778f, 48.66756f);
            }
        }
    }

    /// <summary>
    /// Gives all five clones the same character name, has each SetSystem run IsimliRakipAc with it,
    /// and stores it in SetSystem's static rakipIsmiAl. It works on the current clones, so clones
    /// made by a later Cikar keep the prefab's values until this is called again.
    /// </summary>
    public void MakeItRandom(string isim)
    {
        this.tempRightHandSet.GetComponent<SetSystem>().karakterIsim = isim;
        this.tempLeftHandSet.GetComponent<SetSystem>().karakterIsim = isim;
        this.tempLeftFootSet.GetComponent<SetSystem>().karakterIsim = isim;
        this.tempRightFootSet.GetComponent<SetSystem>().karakterIsim = isim;
        this.tempHeadSet.GetComponent<SetSystem>().karakterIsim = isim;
        this.tempRightHandSet.GetComponent<SetSystem>().IsimliRakipAc(isim);
        this.tempLeftHandSet.GetComponent<SetSystem>().IsimliRakipAc(isim);
        this.tempLeftFootSet.GetComponent<SetSystem>().IsimliRakipAc(isim);
        this.tempRightFootSet.GetComponent<SetSystem>().IsimliRakipAc(isim);
        this.tempHeadSet.GetComponent<SetSystem>().IsimliRakipAc(isim);
        SetSystem.rakipIsmiAl = isim;
    }

    private void Update()
    {
    }
}
