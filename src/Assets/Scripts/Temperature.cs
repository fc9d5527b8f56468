/*
 * Counts heating steps: each AddTemperature call adds one to temperature and keeps only the latest
 * CookingPattern.
 */
using UnityEngine;
/// <summary>
/// 温度
/// </summary>
public class Temperature : MonoBehaviour
{
    public int temperature;
    [HideInInspector]
    public CookingPattern pattern;
    public void AddTemperature(CookingPattern pat)
    {
        Debug.Log("AddTemperature");
        pattern = pat;
        temperature++;
    }
}
