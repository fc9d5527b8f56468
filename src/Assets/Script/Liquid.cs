/*
 * Pours continuously: while scattering, the particles play and the target ItemList gets one more
 * entry every 0.07 seconds. A tick is skipped when no target is set.
 */
using System.Collections;
using UnityEngine;

public class Liquid : Seasoning
{
    public override void Scatter()
    {
        effect.Play();
        StartCoroutine("AddGram");
    }

    public override void StopScatter()
    {
        effect.Stop();
        StopCoroutine("AddGram");
    }

    IEnumerator AddGram()
    {
        while (true)
        {
            if (beAddItem)
            {
                beAddItem.Add(itemName, texPath);
            }
            yield return new WaitForSeconds(0.07f);
        }
    }
}
