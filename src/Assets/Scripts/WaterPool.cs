/*
 * Sink tap that plays its particle stream while open. If a linked container has a Pot, it also
 * starts or stops that pot's filling with water.
 */
using UnityEngine;

public class WaterPool : CookingUtensil {

    void Start() {
        effect = GetComponentInChildren<ParticleSystem>();
    }

    public override void Open()
    {
        base.Open();
        effect.Play();
        if (container) {
            container.GetComponent<Pot>().StartAddWater();
        }
    }

    public override void Close()
    {
        base.Close();
        effect.Stop();
        if (container)
        {
            container.GetComponent<Pot>().StopAddWater();
        }
    }
}
