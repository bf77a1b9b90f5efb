/*
 * Animates a flying sprite. Start reads the material's texture offset and starts a step that
 * reschedules itself every 0.15 seconds and shifts the offset by 0.2 right and 0.25 down. Update
 * moves the object left at 2 units per second.
 */
using UnityEngine;

public class kusAnim : MonoBehaviour
{
    public float yataySira;

    public float dikeySira;

    public Vector2 offset;

    private float pos;

    private void Start()
    {
        this.offset = base.gameObject.transform.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        this.yataySira = this.offset.x;
        this.dikeySira = this.offset.y;
        this.offsetAyarla();
    }

    private void offsetAyarla()
    {
        this.yataySira += 0.2f;
        this.dikeySira -= 0.25f;
        base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(this.yataySira, this.dikeySira));
        base.Invoke("offsetAyarla", 0.15f);
    }

    private void Update()
    {
        this.pos = base.transform.position.x;
        this.pos -= 2f * Time.deltaTime;
        base.transform.position = new Vector3(this.pos, base.transform.position.y, base.transform.position.z);
    }
}
