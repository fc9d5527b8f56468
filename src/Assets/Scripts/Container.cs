/*
 * A pickable vessel whose moving root is its parent transform: pick-up, put-down and the glide
 * into place all move transform.parent, and lst holds the ingredients that travel with it. PickUp
 * hangs the group under the hand, freezes physics and detaches any cooking utensil. PutDown gives
 * the group a new parent and sets the target des. FixedUpdate then slides the group toward des and
 * gives physics back on arrival, unless it sits on a gas cooker. While linked to an open utensil,
 * a coroutine heats every ingredient once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Container : Item, IItem {
    //盒子里的成分
    public List<UnContainer> lst;
    public ContainerType containerType;

    /// <summary>
    /// Vertical offset added to the put-down target, so the group is placed 2 units above the
    /// chosen point and then falls under gravity.
    /// </summary>
    readonly float height = 2;//上下距离
    /// <summary>
    /// Units per second for the glide toward des in fixationPos.
    /// </summary>
    float MoveToHandSpeed = 100;// 移动到手的速率 
    
    void Start() {
        // Layer 0 is treated as unset, so the object's own layer is recorded for PutDown to
        // restore after the hand layer.
        if (layer == 0) {
            layer = gameObject.layer;
        }
        Init();
    }

    public virtual void Init() {

    }

    //重载
    public void PickUp(Transform pra) {
        foreach (UnContainer item in this.lst) {
            item.SetLayer(LayerMask.NameToLayer("handItem"));
        }
        //捡起 拿碗拿盘子喜爱他们的所有子物体  拿碗 层级 找名字对应的
        List<Transform> lst = new List<Transform>();
        Transform par = transform.parent;
        // Each pass moves child 0 up a level, so the loop ends once the root is empty. Setting
        // Transform.parent keeps world positions, which lets the root be moved onto this object
        // and the children re-attached without any of them shifting in the world.
        while (par.childCount > 0) {

            lst.Add(par.GetChild(0));
            par.GetChild(0).parent = par.parent;   //       obj 和 Bowl 异辈,obj和par异辈
        }
        par.position = transform.position;
        for (int i = 0; i < lst.Count; i++) {
            lst[i].parent = par;  //反错辈
        }

        transform.parent.SetParent(pra);    //集体也被认为是item  也需要设置层级  一会设置

        gameObject.layer = LayerMask.NameToLayer("handItem");   //三口锅,盘子,盆

        transform.GetChild(0).gameObject.layer = LayerMask.NameToLayer("handItem");   //盖
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        is_hand = true;
        is_fixation = true;

        transform.localEulerAngles = Vector3.zero;      //拿起旋转归0
        transform.parent.localEulerAngles = Vector3.zero;//本来就是归整值..

        des = new Vector3(0,0,0); //当你想要的拿着的点和本地坐标最初始的点有一定偏差,根据情况设计,这里甚至修改预设体也可以调适,但初始点的位置,但是就需要响应的增强UI systembtn3d缩放
        // If it sat on a utensil, heating stops and both back references are cleared, so that
        // utensil's later Open and Close no longer reach this container.
        if (utensil) {
            StopCooking(utensil.pattern);
            utensil.container = null;
            utensil = null;
        }
    }
    /// <summary>
    /// 放下时的设置
    /// </summary>
    /// <param name="pra">放置的目标</param>
    /// <param name="_des">相对于世界坐标点放下时的坐标</param>
    public void PutDown(Transform pra ,Vector3 _des) {
        // The Rigidbody stays kinematic here, and fixationPos turns physics back on once the group
        // reaches des.
        transform.parent.SetParent(pra);
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.layer = layer;
        transform.GetChild(0).gameObject.layer = layer;
        foreach (UnContainer item in lst)
        {
            item.SetLayer(layer);
        }


        is_hand = false;
        // Example: a chosen point at (1,0,2) in pra's local space gives des (1,2,2).
        des = pra.InverseTransformPoint(_des) + new Vector3(0, height, 0);  //调适

        if (pra.CompareTag("gasCooker")) {
            
            Debug.Log("pra.tag:" + pra.tag);
            transform.parent.localEulerAngles = new Vector3(0,90,0);
        }
    }
    void FixedUpdate()
    {
        fixationPos();
    }
    /// <summary>
    /// 复写.
    /// </summary>
    public override void fixationPos() {
        // Arrival is tested by exact equality, which is reached because MoveTowards lands exactly
        // on the target once it is within one step.
        if (is_fixation) {
            if (transform.parent.localPosition != des) {
                transform.parent.localPosition = Vector3.MoveTowards(transform.parent.localPosition, des, MoveToHandSpeed * Time.deltaTime);
            } else {
                // On a gas cooker the group stays kinematic and fixed. Elsewhere gravity takes
                // over and fixation ends, so the glide runs once per placement.
                if (!is_hand && !transform.parent.parent.GetComponent<GasCooker>()) {
                    
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    GetComponent<Rigidbody>().isKinematic = false;
                    GetComponent<Rigidbody>().useGravity = true;
                    is_fixation = false;
                }
            }
        }
    }

    //--- 做饭部分 ---
    public void StartCooking(CookingPattern pat) {
        StartCoroutine(Cooking(pat));
    }

    /// <summary>
    /// Heats each ingredient through its Temperature component right away, then every second until
    /// stopped, so every ingredient in lst needs a Temperature component.
    /// </summary>
    IEnumerator Cooking(CookingPattern pat) {
        
        while (true) {
            for (int i = 0; i < lst.Count; i++) {
                lst[i].GetComponent<Temperature>().AddTemperature(pat);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    public void StopCooking(CookingPattern pat) {
        Debug.Log("StopCooking");
        // Stops every coroutine on this component, not only the cooking loop.
        StopAllCoroutines();
    }
    /// <summary>
    /// Only bowls and dishes are removed, together with their whole group root. Other container
    /// types ignore the call.
    /// </summary>
    public override void Destroy() {
        if (containerType == ContainerType.Bowl || containerType == ContainerType.Dish) {
            Destroy(transform.parent.gameObject);
        }
    }
}
