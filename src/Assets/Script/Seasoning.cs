/*
 * Drives a seasoning held in the hand. Picking it up parents it to the hand and freezes its
 * physics. Pouring moves it above a target ItemList and tilts its first child. Scattering then
 * adds the seasoning's name to that list on a timer, with an animation and particles. PourInto has
 * to run before Scatter, because it sets the list that Action writes to. PourExit reverses the
 * tilt.
 */
using System.Collections;
using UnityEngine;

public class Seasoning : Item, IItem {
    public float offset;
    private float time;
    private void Start()
    {
        layer = gameObject.layer;
    }
    public void PickUp(Transform pra)
    {
        transform.SetParent(pra);
        gameObject.layer = LayerMask.NameToLayer("handItem");
        transform.GetChild(0).gameObject.layer= LayerMask.NameToLayer("handItem");
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        is_hand = true;
        is_fixation = true;
        transform.localEulerAngles = Vector3.zero;
        des = new Vector3(0, 0, 0);
    }

    public void PutDown(Transform pra, Vector3 _des)
    {
        transform.SetParent(pra);
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.layer = layer;
        transform.GetChild(0).gameObject.layer = layer;
        is_hand = false;
        // The drop target is stored in the new parent's local space, raised 1.5 units.
        des = pra.InverseTransformPoint(_des) + new Vector3(0, 1.5f, 0);
    }
    public ParticleSystem effect;
    protected ItemList beAddItem;
    public void PourInto(Transform item)//倒
    {
        is_fixation = false;
        Configs.IS_CANMOVE = false;
        beAddItem = item.GetComponent<ItemList>();
        // The pour spot is 2.5 units above the target, shifted along this object's right axis by
        // offset.
        Vector3 pos = item.position + new Vector3(0, 2.5f, 0) + transform.right * offset;
        StartCoroutine("MoveTo",pos);
    }

    public void PourExit()
    {
        is_fixation = true;
        beAddItem = null;
        // This undoes the 104-degree tilt that MoveTo applies on arrival, so the two values must
        // stay equal.
        transform.GetChild(0).eulerAngles -= new Vector3(0, 0, 104);
    }

    public virtual void Scatter()
    {
        StartCoroutine("Action");
    }

    public virtual void StopScatter()
    {
        StopCoroutine("Action");
    }

    IEnumerator MoveTo(Vector3 pos)
    {
        while (Vector3.Distance(transform.position, pos) >= 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, 15 * Time.deltaTime);
            yield return 0;
        }
        transform.GetChild(0).eulerAngles += new Vector3(0, 0, 104);
        StopCoroutine("MoveTo");
    }

    IEnumerator Action()
    {
        while (true)
        {
            // The shared time field keeps additions at least 0.2 seconds apart, even if Scatter
            // starts a second loop.
            if(Time.time- time> 0.2f)
            {
                time = Time.time;
                beAddItem.Add(itemName, texPath);
                transform.GetComponent<Animation>().Play();
                effect.Play();
            }            
            yield return new WaitForSeconds(0.2f);
        }
    }
}
