/*
 * Hands off a finished dish: after 1.5 seconds it calls UICtrl's Finished and destroys the passed
 * object.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
public class Pass : MonoBehaviour {
    public GameObject pass;
    GameObject GO;
    public void PassGreens(GameObject greens)
    {
        GO = greens;
        StartCoroutine(Close());
    }

    IEnumerator Close()
    {
        yield return new WaitForSeconds(1.5f);
        UICtrl.Instance.Finished();
        Destroy(GO);
    }
}
