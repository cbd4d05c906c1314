using UnityEngine;
[System.Serializable]
public class texturescroller : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
    public Renderer rend;
    public bool horscroll = true;
    public bool verscroll;
    public float offset;
    // Use this for initialization
    public virtual void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (horscroll == true)
        {
            // The offset grows without limit; at speed 0.5, after 4 s it is 2. If both flags are
            // set, the vertical write runs last and wins.
            offset = Time.time * scrollSpeed;
            rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
        }
        if (verscroll == true)
        {
            offset = Time.time * scrollSpeed;
            rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
        }
    }

}
