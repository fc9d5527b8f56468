/*
 * Drives a knife that hovers above an item, slides sideways within a limited range and makes one
 * down-and-up chop per Cut call. ReadyCut must run first: it puts the item into its cut state,
 * hands the global movement flags to the knife and registers it with PlayerCtrl. ExitCut reverses
 * all of this. The isCuting flag keeps chops from overlapping and makes ExitCut do nothing during
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Knief : UnContainer
{
    private Vector3 initPos;
    private bool isCuting;	//保证cut动作只执行一次
    private UnContainer item;//正在被切的物体
    public List<UnContainer> lst = new List<UnContainer>();//正在被切的物体列表存储，如多个胡萝卜


    public void ReadyCut(Transform _item)
    {
        item = _item.GetComponent<UnContainer>();
        item.SetCutState();
        initPos = transform.position;
        _item.rotation = transform.rotation;
        is_fixation = false;
        GetComponent<Rigidbody>().isKinematic = true;		//取消碰撞力
        transform.GetComponentInChildren<Cutter>().isCut = true;

        Configs.IS_CANMOVE = false;
        Configs.IS_CANMOVEKNIEF = true;
        PlayerCtrl.Instance.knief = this;
        // The target is 2 units above the item and 0.03 back along the knife's forward axis, and
        // MoveTo closes on it at 40 units per second.
        Vector3 pos = _item.position + new Vector3(0, 2f, 0) - (transform.forward * 0.03f);
        StartCoroutine("MoveTo", pos);

    }

    public void ExitCut()
    {
        if (isCuting) return;
        if (lst.Count <= 0)
        {

            // With no listed items, only the single item from ReadyCut is released.
            item.CancelCutState();
        }
        else
        {
            for (int i = 0; i < lst.Count; i++)
            {
                lst[i].CancelCutState();
            }
            lst.Clear();
        }
        item = null;
        des = Vector3.zero;
        PlayerCtrl.Instance.knief = null;
        Configs.IS_CANMOVE = true;
        GetComponent<Rigidbody>().isKinematic = false;
        Configs.IS_CANMOVEKNIEF = false;
        transform.GetComponentInChildren<Cutter>().isCut = false;
        is_fixation = true;
    }
    public void Cut()
    {
        if (!isCuting)
        {
            isCuting = true;
            // The first leg goes 2.5 units down in local space.
            des = transform.localPosition - new Vector3(0, 2.5f, 0);
            StartCoroutine("CutAction", 0);
        }
    }

    private IEnumerator CutAction(int count)
    {
        while (true)
        {
            if (transform.localPosition != des)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, des, 20f * Time.deltaTime);
            }
            else
            {
                // MoveTowards lands exactly on des, so equality ends each leg: at count 0 des is
                // raised back to the start, and at count 1 the chop ends.
                if (count >= 1)
                {
                    break;
                }
                count++;
                des += new Vector3(0, 2.5f, 0);
            }
            yield return 0;
        }
        StopCoroutine("CutAction");
        isCuting = false;
    }

    //菜刀切菜移动
    public void Move(Vector2 delta)
    {

        // Projects this frame's step and applies it only if the result stays under 4 units from
        // initPos, the position recorded before the move to the item.
        Vector3 pos = delta.x * Time.deltaTime * transform.right + transform.position;
        if (Vector3.Distance(initPos, pos) < 4)
        {
            transform.Translate(delta.x * Time.deltaTime * transform.right, Space.World);
        }
    }

    IEnumerator MoveTo(Vector3 pos)
    {
        while (Vector3.Distance(transform.position, pos) >= 0.01f)
        {
            transform.position = Vector3.MoveTowards(transform.position, pos, 40f * Time.deltaTime);
            yield return 0;
        }
        StopCoroutine("MoveTo");
    }

    public override void Destroy()
    {

    }
}
