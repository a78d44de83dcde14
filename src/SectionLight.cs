/*
 * Toggles a darkness sprite over a section and reports the new state to each Lightswitch that
 * registered itself in its Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectionLight : MonoBehaviour
{
    SpriteRenderer darkness;
    List<Lightswitch> lightSwitch = new List<Lightswitch>();

    // Start is called before the first frame update
    void Start()
    {
        darkness = GetComponent<SpriteRenderer>();
    }

    public void ChangeState() {
        darkness.enabled = !darkness.enabled;
        for (int i=0; i<lightSwitch.Count; i++) {
            // Passes true when the darkness is hidden, i.e. the light is on.
            lightSwitch[i].GetLightState(!darkness.enabled);
        }
    }

    public void RegisterSwitch(Lightswitch light) {
        lightSwitch.Add(light);
    }
}
