/*
 * Ingredient that adds a temperature reading and a burn threshold to UnContainer.
 */
using UnityEngine;

public class Food : UnContainer {
    public float temperature;           // 食物温度
    public int burnt_temperature;       // 糊的温度


}
