/*
 * Pulses the tilemap's alpha back and forth between fadeMin and fadeMax, given on a 0 to 255
 * scale, with each leg lasting speed seconds and shaped by the curve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class WaterFade : MonoBehaviour
{
    Tilemap tilemap;
    private float colorValue;
    public float fadeMin = 160.0f;
    public float fadeMax = 220.0f;
    public float speed = 1.0f;
    public AnimationCurve curve;

    // Start is called before the first frame update
    void Start()
    {
        tilemap = GetComponent<Tilemap>();
        colorValue = fadeMin;
        // Dividing by 255 maps the range to Color's 0 to 1 alpha, e.g. 160 becomes about 0.63 and
        // 220 about 0.86.
        tilemap.color = new Color (1, 1, 1, colorValue/255);
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        bool goingUp = true;
        float journey = 0f;
        while (true) {
            journey += Time.deltaTime;

            // speed is the length of one leg in seconds, so a larger value fades more slowly.
            float percent = Mathf.Clamp01(journey / speed);
            float curvePercent = curve.Evaluate(percent);
            if(goingUp){
                 // LerpUnclamped lets curve values outside 0 to 1 push alpha past the limits.
                 tilemap.color = new Color(1, 1, 1, Mathf.LerpUnclamped(fadeMin, fadeMax, curvePercent) / 255f);
            }else{
                 tilemap.color = new Color(1, 1, 1, Mathf.LerpUnclamped(fadeMax, fadeMin, curvePercent) / 255f);
            }

            if(journey >= speed){
                goingUp = !goingUp;
                // Resetting to zero drops the part of the frame that ran past the end of the leg.
                journey = 0f;
            }

            yield return null;
        }
    }
}
