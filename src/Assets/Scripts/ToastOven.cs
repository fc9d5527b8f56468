/*
 * Toaster that shows its first child as a lamp while on and hides it when off, on top of the base
 * heating.
 */
using UnityEngine;

public class ToastOven : CookingUtensil
{
    void Start()
    {
        lamp = transform.GetChild(0);
    }

    public override void Open()
    {
        base.Open();
        if (lamp)
        {
            lamp.gameObject.SetActive(true);
        }
    }
    public override void Close()
    {
        base.Close();
        if (lamp)
        {
            lamp.gameObject.SetActive(false);
        }
    }
}
