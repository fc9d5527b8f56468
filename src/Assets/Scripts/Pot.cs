/*
 * Drives a pot's water mesh. Init caches the child named water, and StartAddWater shows it and
 * starts a rising coroutine. StopAddWater halts the rise, and Destroy hides the water, puts it
 * back at y -0.7 and calls ReMoveLst on the attached ItemList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 锅
/// </summary>
public class Pot : Container
{
    private Transform water;
    public override void Init()
    {
        water = transform.Find("water");
    }

    public void StartAddWater()
    {
        water.gameObject.SetActive(true);
        StartCoroutine(AddWater());
    }

    IEnumerator AddWater()
    {
        while (true)
        {
            yield return 0;
            if (water.localPosition.y < 0.67f)
            {
                water.Translate(transform.up * Time.deltaTime * 0.05f);
            }
        }
    }

    public void StopAddWater()
    {
        // Stops every coroutine on this component, not only AddWater.
        StopAllCoroutines();
    }



    public override void Destroy()
    {
        if (water)
        {
            water.gameObject.SetActive(false);
            water.localPosition = new Vector3(0, -0.7f, 0);
        }

        GetComponent<ItemList>().ReMoveLst();
    }
}
