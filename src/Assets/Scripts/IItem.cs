/*
 * Items that are picked up under a parent and put down at a point.
 */
using UnityEngine;

//能拿起、放下的物品
public interface IItem
{
    void PickUp(Transform pra);
    void PutDown(Transform pra, Vector3 _des);
}
