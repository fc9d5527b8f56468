/*
 * Splits a cuttable ingredient where the blade's trigger touches it. An ingredient is a parent
 * whose child colliders are its slices, and the touched child's sibling index is the cut point.
 * Children before that index move to one new object and the rest move to another. The original is
 * then destroyed, and the knife's lst is kept in step with the objects that now exist.
 */
using System.Collections.Generic;
using UnityEngine;

public class Cutter : MonoBehaviour {

    public bool isCut = true;
    private Knief knief;

    void Start () {
        // The cutter must be a direct child of an object carrying Knief.
        knief = transform.parent.GetComponent<Knief>();
	}

    void OnTriggerEnter(Collider other) {
        if (!isCut) {
            return;
        }
        Debug.Log(other.gameObject.name);

        // The touched collider is taken as one slice, and its parent as the whole ingredient.
        Transform cutItem = other.transform.parent;

        if (cutItem.GetComponent<UnContainer>() && cutItem.GetComponent<UnContainer>().isCanBeCut) {
            if (cutItem.childCount > 1) {
                int cutIndex = other.transform.GetSiblingIndex();
                Debug.Log(other.gameObject.name + "  index:" + cutIndex);
                // && binds before ||, so a cut happens only on an interior slice or on any slice
                // of a two-slice item. Example: with 4 slices, index 2 gives pieces of 2 and 2,
                // while index 0 or 3 does nothing. With 2 slices, index 0 leaves the upper piece
                // empty, which is destroyed below.
                if (cutIndex > 0 && cutIndex < cutItem.childCount - 1 || cutItem.childCount == 2) {
                    GameObject up = CreateNewItem(cutItem);
                    GameObject next = CreateNewItem(cutItem);

                    List<Transform> uplst = new List<Transform>();
                    List<Transform> nextlst = new List<Transform>();

                    // Children are collected first and reparented afterwards, because reparenting
                    // inside the index loop would shift the indices.
                    for (int i = 0; i < cutItem.childCount; i++) {
                        if (i < cutIndex) {
                            uplst.Add(cutItem.GetChild(i));
                        } else {
                            nextlst.Add(cutItem.GetChild(i));
                        }
                    }
                    for (int i = 0; i < uplst.Count; i++) {
                        uplst[i].parent = up.transform;
                    }
                    for (int i = 0; i < nextlst.Count; i++) {
                        nextlst[i].parent = next.transform;
                    }
                    knief.lst.Remove(cutItem.GetComponent<UnContainer>());
                    // Destroy only takes effect at frame end, so the list entry is removed now to
                    // keep lst accurate immediately.
                    if (up.transform.childCount <= 0) {
                        knief.lst.Remove(up.GetComponent<UnContainer>());
                        Destroy(up);
                    }
                    if (next.transform.childCount <= 0)
                    {
                        knief.lst.Remove(next.GetComponent<UnContainer>());
                        Destroy(next);
                    }
                    Destroy(cutItem.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Builds an empty, kinematic, cuttable UnContainer at the source's parent and pose, copies
    /// only itemName and texPath, and registers it on the knife at once.
    /// </summary>
    GameObject CreateNewItem(Transform item) {
        GameObject newItem = new GameObject();
        // Takes the name of this Cutter's GameObject.
        newItem.name = name;
        newItem.transform.parent = item.parent;
        newItem.transform.position = item.position;
        newItem.transform.rotation = item.rotation;
        newItem.AddComponent<Rigidbody>();
        newItem.AddComponent<UnContainer>();
        newItem.GetComponent<Rigidbody>().isKinematic = true;
        newItem.layer = LayerMask.NameToLayer("item");
        newItem.tag = "uncontainer";
        newItem.GetComponent<UnContainer>().isCanBeCut = true;
        newItem.GetComponent<UnContainer>().itemName = item.GetComponent<UnContainer>().itemName;
        newItem.GetComponent<UnContainer>().texPath = item.GetComponent<UnContainer>().texPath;
        newItem.AddComponent<ItemList>();
        newItem.AddComponent<Temperature>();
        knief.lst.Add(newItem.GetComponent<UnContainer>());
        return newItem;
    }
}
