/*
 * Base for grabbable objects. While is_fixation is set, each physics step glides the local
 * position toward des at 15 units per second. On arrival, if not held, gravity is turned on,
 * constraints are cleared and fixation ends. Requires a Rigidbody, and Container overrides the
 * glide to move its parent group instead.
 */
using UnityEngine;

public class Item : HightLight {

    public string itemName;
    public string texPath;
    public int price;
    public bool is_hand;
    public bool is_fixation;
    public Vector3 des;
    /// <summary>
    /// Layer restored on put-down, where 0 means not yet recorded.
    /// </summary>
    public int layer;

    [HideInInspector]
    public CookingUtensil utensil; //烹饪用具

    void FixedUpdate()
    {
        fixationPos();
    }
    public virtual void fixationPos()
    {
        if (is_fixation)
        {
            if(transform.localPosition != des)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, des, 15 * Time.deltaTime);
            }
            else
            {
                if (!is_hand)
                {
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    GetComponent<Rigidbody>().isKinematic = false;
                    GetComponent<Rigidbody>().useGravity = true;
                    is_fixation = false;
                }
            }
        }
    }

    public virtual void Destroy()
    {
        Destroy(gameObject);
    }
}
