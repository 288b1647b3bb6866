/*
 * Gives each instance's dissolve texture a random offset between 1 and 10 on both axes when it
 * wakes.
 */
using UnityEngine;

public class DissolveRandomPattern : MonoBehaviour
{
    void Awake()
    {
        transform.GetComponent<Renderer>().material.SetTextureOffset("_DissolveTex", new Vector2(Random.Range(1f, 10f), Random.Range(1f, 10f)));
    }
}
