/*
 * Vegetables use all of UnContainer's behaviour unchanged.
 */
using UnityEngine;

public class vegetables : UnContainer {
}
