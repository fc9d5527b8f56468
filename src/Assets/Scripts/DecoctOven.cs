/*
 * Oven that tints the second material of its "lamp" child red while on and sets it back to 168/255
 * grey when off, on top of the base heating.
 */
using UnityEngine;

public class DecoctOven : CookingUtensil {
    
    void Start()
    {
        lamp = transform.Find("lamp");
    }

    public override void Open()
    {
        base.Open();
        if (lamp)
        {
            lamp.GetComponent<MeshRenderer>().materials[1].color = Color.red;
        }
    }
    public override void Close()
    {
        base.Close();
        if (lamp)
        {
            lamp.GetComponent<MeshRenderer>().materials[1].color = new Color(168.0f / 255.0f, 168.0f / 255.0f, 168.0f / 255.0f);
        }
    }
}
