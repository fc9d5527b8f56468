/*
 * While a target is set, pressing Space makes PlayerCtrl's held seasoning scatter and releasing it
 * stops the scatter. EnterView saves the camera's local pose and turns the camera toward the
 * target. ExitView stops and ends pouring on the given hand item, restores the last saved pose,
 * clears the target and sets Configs.IS_CANMOVE.
 */
using UnityEngine;

/// <summary>
/// 倒调料时的视角: 对准容器, 按住空格倒, 松开停
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController Instance;

    private Transform target;
    private Vector3 viewPos;
    private Quaternion viewRot;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // With no target, Space does nothing here.
        if (!target)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            PlayerCtrl.Instance.seasoning.Scatter();
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            PlayerCtrl.Instance.seasoning.StopScatter();
        }
    }

    public void EnterView(Transform _target)
    {
        target = _target;
        Transform cam = Camera.main.transform;
        viewPos = cam.localPosition;
        viewRot = cam.localRotation;
        cam.rotation = Quaternion.LookRotation(target.position - cam.position);
    }

    public void ExitView(GameObject handItem)
    {
        Seasoning seasoning = handItem.GetComponent<Seasoning>();
        seasoning.StopScatter();
        seasoning.PourExit();
        Transform cam = Camera.main.transform;
        cam.localPosition = viewPos;
        cam.localRotation = viewRot;
        target = null;
        Configs.IS_CANMOVE = true;
    }
}
