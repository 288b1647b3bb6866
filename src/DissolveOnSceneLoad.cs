using UnityEngine;

public class DissolveOnSceneLoad : MonoBehaviour
{
    float sliceAmount;
    bool dissolve;
    public float dissolveSpeed = .1f;
    // Start is called before the first frame update
    void Start()
    {
        dissolve = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (dissolve)
        {
            sliceAmount -= Time.deltaTime * dissolveSpeed;
            // sliceAmount starts at 0. Power is 0.65 + 0.783 × sliceAmount, so at speed 0.1 it
            // passes -0.5 after about 14.7 seconds.
            transform.GetComponent<Renderer>().material.SetFloat("_DissolvePower", .65f+Mathf.Sin(.9f) * sliceAmount);
            if (gameObject.GetComponent<Renderer>().material.GetFloat("_DissolvePower") < -.5f)
            {
                dissolve = false;
            }
        }
    }
}
