/*
 * A ladle whose child named water shows the soup it holds. Used on a Pan container, it shows the
 * water tinted waterColor; used on any other container, it empties if it is filled.
 */
using UnityEngine;
/// <summary>
/// 汤勺
/// </summary>
public class SoupLadle : UnContainer
{
    [HideInInspector]
    public Transform water;
    public Color waterColor;

    private void Start()
    {
        water = transform.Find("water");
    }

    /// <summary>
    /// 装汤
    /// </summary>
    /// <param name="con"></param>
    public void DoSomeThing(Container con)
    {
        if (con.containerType == ContainerType.Pan)
        {
            Fill();
        }
        else
        {
            FallBowl();
        }
    }

    private void Fill()
    {
        water.gameObject.SetActive(true);
        // Reading material gives this renderer its own material instance, so the tint affects only
        // this ladle.
        water.GetComponent<MeshRenderer>().material.color = waterColor;
    }
    private void FallBowl()
    {
        if (water.gameObject.activeSelf)
        {
            Fall();
        }
    }

    private void Fall()
    {
        water.localPosition = new Vector3(0, 0, 0);
        water.gameObject.SetActive(false);
    }

}
