/*
 * Base for cooking appliances. Open and Close flip is_Open and start or stop the heating coroutine
 * of whatever container or loose ingredient is linked at that moment. Subclasses extend both to
 * drive a lamp or particle effect.
 */
using UnityEngine;

public class CookingUtensil : MonoBehaviour {

    public bool is_Open;
    public bool is_Cooking;
    public CookingPattern pattern;       // =煎,烤,焖
    /// <summary>
    /// Assigned from code and cleared again by Container.PickUp.
    /// </summary>
    [HideInInspector]
    public Container container;          // 三口锅专用
    [HideInInspector]
    public UnContainer unContainer;

    [HideInInspector]
    public Transform lamp;        //灯
    [HideInInspector]
    public ParticleSystem effect; //效果

	public virtual void Open() {
        is_Open = true;

        if (container) {

           container.StartCooking(pattern);
        }
        if (unContainer) {
            
            unContainer.StartCooking(pattern);
        }

    }
    public virtual void Close() {
        is_Open = false;

        if (container) {
            container.StopCooking(pattern);
        }

        if (unContainer) {

            unContainer.StopCooking(pattern);
        }
    }
}
