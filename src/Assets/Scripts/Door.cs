/*
 * Toggles a hinged door between two rotations. Each RunAction adds RotateAngle to, or subtracts it
 * from, the tracked Euler angles, then starts a coroutine that slerps the world rotation there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : HightLight
{
    public enum DoorState { Open, Close }
    public Vector3 InitAngle = Vector3.zero; // 初始欧拉角
    public Vector3 RotateAngle = Vector3.zero;        //位移欧拉角
    public DoorState state = DoorState.Close;
    Quaternion targetAngels;
    public void RunAction()
    {
        if (state == DoorState.Close)
        {
            // InitAngle holds the current target. Example: from (0,0,0) with RotateAngle (0,90,0),
            // the door opens to 90 and closes back to 0.
            InitAngle += RotateAngle;
            state = DoorState.Open;
        }
        else
        {
            InitAngle -= RotateAngle;
            state = DoorState.Close;
        }
        //转为四元数
        Debug.Log(InitAngle);
        targetAngels = Quaternion.Euler(InitAngle);
        StartCoroutine("RotateDoor");
    }
    IEnumerator RotateDoor()
    {
        // Eases until within 1 degree of the target, then snaps to it exactly.
        while (Quaternion.Angle(targetAngels, transform.rotation) >= 1)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, targetAngels, 12 * Time.deltaTime);
            yield return 0;
        }
        transform.rotation = targetAngels;
    }
}
