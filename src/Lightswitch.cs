/*
 * Using it toggles the linked SectionLight, which then sets every registered switch's sprite to
 * match, so several switches for one light stay in step.
 */
using UnityEngine;

public class Lightswitch : Interact
{
    public SectionLight myLight;

    void Awake()
    {
        myLight.RegisterSwitch(this);
    }

    public override void Use () {
        PlaySound();

        myLight.ChangeState();
    }

    public void GetLightState(bool lightState) {
        Debug.Log("Change switch state: "+lightState);
        if (lightState)
            myRenderer.sprite = onSprite;
        else
            myRenderer.sprite = offSprite;

    }
}
