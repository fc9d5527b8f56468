/*
 * Burner that, besides heating, tints the lamp's second material red and plays its child particle
 * effect while on, then restores grey and stops the effect when off. The effect must exist, since
 * only lamp is null-checked.
 */
using UnityEngine;

public class GasCooker : CookingUtensil {

    void Start() {

        lamp = transform.Find("lamp");
        effect = transform.GetComponentInChildren<ParticleSystem>();
    }

    public override void Open() {
        base.Open();
        if (lamp) {
            lamp.GetComponent<MeshRenderer>().materials[1].color = Color.red;
        }

        effect.Play();
    }
    public override void Close()
    {
        base.Close();
        if (lamp)
        {
            lamp.GetComponent<MeshRenderer>().materials[1].color = new Color(168.0f / 255.0f, 168.0f / 255.0f, 168.0f / 255.0f);
        }
        effect.Stop();
    }
}
