/*
 * Lowers a material's _DissolvePower shader value over time from the moment the object starts,
 * stopping once the value falls below -0.5.
 */
using UnityEngine;

public class DissolveOnSceneLoad : MonoBehaviour
{
    private float sliceAmount;
    public float dissolveSpeed = 0.1f;
    private bool dissolve;

    void Start()
    {
        dissolve = true;
    }

    void Update()
    {
        if (dissolve == true)
        {
            sliceAmount -= Time.deltaTime * dissolveSpeed;
            // Starting from 0.65, the value drops by sin(0.9), about 0.783, per unit of
            // sliceAmount. At the default speed of 0.1 per second it passes -0.5 after roughly
            // 14.7 seconds.
            transform.GetComponent<Renderer>().material.SetFloat("_DissolvePower", (0.65f + Mathf.Sin(0.9f) * sliceAmount));

            if (GetComponent<Renderer>().material.GetFloat("_DissolvePower") < -0.5f)
            {
                dissolve = false;
            }
        }
    }
}
