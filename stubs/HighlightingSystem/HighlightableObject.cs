// Stand-in for the HighlightingSystem outline renderer: a renderer effect, so nothing is drawn; it only marks the object.
using UnityEngine;

public class HighlightableObject : MonoBehaviour
{
    public bool highlighted;

    public void ConstantOnImmediate()
    {
        highlighted = true;
    }
}
