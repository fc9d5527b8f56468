/*
 * Manages a loose ingredient's links to the hand, to containers, to cutting and to cooking
 * utensils. At Start it records its resting layer and default parent. Placing it in a Container
 * adds it to that container's lst. It leaves the list again when picked up or moved more than 3
 * units away, and its parent and layer are restored unless it is in the hand. Cooking heats it
 * once a second until StopCooking.
 */
using System.Collections;
using UnityEngine;

public class UnContainer : Item,IItem {
    public bool isCanBeCut;
    
    Transform container;

    public Transform par;

    public int weight;
    private void Start()
    {
        Debug.Log(layer);
        // A layer of 0 is treated as unset, so a layer assigned earlier stays as the resting
        // layer.
        if(layer == 0)
        {
            layer = gameObject.layer;
        }
        if (!par)
        {
            par = transform.parent;
        }
        Debug.Log("par" + par);
    }
    void Update () {
        // This is checked every frame: once the item is more than 3 units from its container, it
        // drops out of the container's list.
        if (container)
        {
            if (Vector3.Distance(container.position, transform.position) > 3)
            {
                Debug.Log("exit");
                if (container.GetComponent<Container>().lst.Contains(this))
                {
                    container.GetComponent<Container>().lst.Remove(this);
                    if (!is_hand)
                    {
                        transform.parent = par;
                        SetLayer(layer);
                    }
                }
                container = null;
            }

        }
	}

    public void PickUp(Transform pra)
    {
        // This does the same detach as Update, but right away, so a pickup doesn't wait for the
        // distance check.
        if (container)
        {
            if (container.GetComponent<Container>().lst.Contains(this))
            {
                container.GetComponent<Container>().lst.Remove(this);
                if (!is_hand)
                {
                    transform.parent = par;
                    SetLayer(layer);
                }
            }
            container = null;
        }
        SetLayer( LayerMask.NameToLayer("handItem"));
        transform.parent = pra;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        is_hand = true;
        is_fixation = true;
        transform.localEulerAngles = Vector3.zero;
        des = new Vector3(0, 0, 0);
        // Taking the item off a utensil stops its heating and clears the link on both sides.
        if (utensil)
        {
            StopCooking(utensil.pattern);
            utensil.unContainer = null;
            utensil = null;
        }
    }

    public void PutDown(Transform pra, Vector3 _des)
    {
        transform.SetParent(pra);
        GetComponent<Rigidbody>().isKinematic = true;
        SetLayer(layer);
        is_hand = false;
        des = pra.InverseTransformPoint(_des) + new Vector3(0, 1f, 0);
    }

    public void IntoContainer(Transform con)
    {
        Debug.Log("IntoContainer");
        container = con;
        transform.position = container.position + new Vector3(0, 1.5f, 0);
        // The item joins the container's parent rather than the container itself, and it stays on
        // the handItem layer while listed.
        transform.parent = container.parent;
        SetLayer(LayerMask.NameToLayer("handItem"));
        container.GetComponent<Container>().lst.Add(this);
    }
    public void TakeInItem(Transform con)
    {
        container = con;
        transform.position = container.position + new Vector3(0, 1.5f, 0);
        // Unlike IntoContainer, this makes the item a child of the container and puts it under
        // gravity and free rotation.
        transform.parent = container;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        SetLayer(layer);
        is_hand = false;
        is_fixation = false;        
    }

    public void SetLayer(int layer)
    {
        gameObject.layer = layer;
        for (int i = 0;i < transform.childCount;i++)
        {
            transform.GetChild(i).gameObject.layer = layer;
        }
    }

    public void SetCutState()
    {
        Rigidbody rig = GetComponent<Rigidbody>();
        rig.isKinematic = true;
        rig.useGravity = false;
        // Every child needs a MeshCollider. Non-convex mesh colliders only work on kinematic
        // bodies, which is why the body is made kinematic first.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshCollider>().convex = false;
        }
    }

    public void CancelCutState()
    {
        Rigidbody rig = GetComponent<Rigidbody>();
        rig.isKinematic = false;
        rig.useGravity = true;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<MeshCollider>().convex = true;
        }
    }

    public void StartCooking(CookingPattern pat)
    {
        StartCoroutine(Cooking(pat));
    }

    IEnumerator Cooking(CookingPattern pat)
    {
        while (true)
        {
            // This needs a Temperature component on the same object; the pattern is passed on once
            // each second.
            GetComponent<Temperature>().AddTemperature(pat);
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void StopCooking(CookingPattern pat)
    {
        Debug.Log("StopCooking");
        // This stops every coroutine on this component, not only the Cooking loop for pat.
        StopAllCoroutines();
    }
}
