/*
 * Toggles lights and cooking utensils through switches the player looks at. Each frame CheckRay
 * casts from the main camera, remembers at most one targeted switch, highlights it and sets the
 * crosshair through UICtrl. Space in Update, or Btn_Operation, then flips the matching light or
 * utensil. A switch's sibling index picks its entry in lightArr or AllWareArr, so the array order
 * must follow the switch order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 锅、灯的开关、
/// </summary>
public class SwitchCtrl : MonoBehaviour
{

    /// <summary>
    /// Indexed by a light switch's sibling index and toggled with SetActive.
    /// </summary>
    public GameObject[] lightArr;

    /// <summary>
    /// Indexed by a ware switch's sibling index; each entry needs a CookingUtensil component.
    /// </summary>
    public GameObject[] AllWareArr;



    /// <summary>
    /// Only CheckRay sets or clears these two, and assigning one always nulls the other, so at most
    /// one is set.
    /// </summary>
    private Transform lightSwitch;
    private Transform wareSwitch;
     // Update is called once per frame
    void Update()
    {
        CheckRay();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (lightSwitch)
            {
                lightArr[lightSwitch.GetSiblingIndex()].SetActive(!lightArr[lightSwitch.GetSiblingIndex()].activeSelf);
                // The lever swings between x rotations of 0 and 290 degrees; any other starting
                // angle goes to 290 on the first press.
                if (lightSwitch.localEulerAngles == new Vector3(290, 0, 0))
                {
                    lightSwitch.localEulerAngles = Vector3.zero;
                }
                else
                {
                    lightSwitch.localEulerAngles = new Vector3(290, 0, 0);
                }
            }
            else if (wareSwitch)
            {
                if (!AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().is_Open)
                {
                    AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().Open();
                    // Opening turns the knob -90 degrees about its local up axis and closing turns
                    // it +90, so an open followed by a close returns it to its starting rotation.
                    wareSwitch.Rotate(Vector3.up, -90, Space.Self);
                }
                else
                {
                    AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().Close();
                    wareSwitch.Rotate(Vector3.up, 90, Space.Self);
                }
            }

        }
    }

    public void Btn_Operation()
    {
        if (lightSwitch != null)
        {
            lightArr[lightSwitch.GetSiblingIndex()].SetActive(!lightArr[lightSwitch.GetSiblingIndex()].activeSelf);
            if (lightSwitch.localEulerAngles == new Vector3(290, 0, 0))
            {
                lightSwitch.localEulerAngles = Vector3.zero;
            }
            else
            {
                lightSwitch.localEulerAngles = new Vector3(290, 0, 0);
            }
        }
        // This is not an else branch, but CheckRay never leaves both fields set, so at most one
        // block runs.
        if (wareSwitch != null)
        {
            if (!AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().is_Open)
            {
                AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().Open();
                wareSwitch.Rotate(Vector3.up, -90, Space.Self);
                Debug.Log("点击了开火的开关" + wareSwitch.GetSiblingIndex());
            }
            else
            {
                AllWareArr[wareSwitch.GetSiblingIndex()].GetComponent<CookingUtensil>().Close();
                wareSwitch.Rotate(Vector3.up, 90, Space.Self);
            }
        }
    }

    private void CheckRay()
    {
        Transform mainCam = Camera.main.transform;
        RaycastHit hit;
        // Hits every layer except handItem and trigger; for example, if those were layers 8 and 9,
        // the mask is ~(256 | 512), which clears only bits 8 and 9.
        int mask = ~((1 << LayerMask.NameToLayer("handItem")) | (1 << LayerMask.NameToLayer("trigger")));

        if (Physics.Raycast(new Ray(mainCam.position, mainCam.forward), out hit, Configs.RAY_DISTANCE, mask))
        {
            Debug.Log("射线检测物体的名字" + hit.collider.gameObject.name);
            if (hit.collider.gameObject.CompareTag("lightSwitch"))
            {
                // Highlighting and UI changes happen only when the target changes, so looking
                // steadily at one switch repeats only the raycast and the log.
                if (lightSwitch != hit.collider.transform)
                {
                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Switch);
                    if (lightSwitch)
                    {
                        lightSwitch.GetComponent<HightLight>().RemoveHightLight();
                    }
                    lightSwitch = hit.collider.transform;
                    // HightLight is added on first use, so switch objects need not carry it
                    // beforehand.
                    if (lightSwitch.gameObject.GetComponent<HightLight>() == null)
                    {
                        lightSwitch.gameObject.AddComponent<HightLight>();
                    }
                    lightSwitch.gameObject.GetComponent<HightLight>().AddHightLight();
                    wareSwitch = null;
                }
            }
            else if (hit.collider.gameObject.CompareTag("wareSwitch"))
            {
                if (wareSwitch != hit.collider.transform)
                {
                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Switch);
                    if (wareSwitch)
                    {
                        wareSwitch.GetComponent<HightLight>().RemoveHightLight();
                    }
                    wareSwitch = hit.collider.transform;
                    if (wareSwitch.gameObject.GetComponent<HightLight>() == null)
                    {
                        wareSwitch.gameObject.AddComponent<HightLight>();
                    }
                    wareSwitch.gameObject.GetComponent<HightLight>().AddHightLight();
                    lightSwitch = null;
                }
            }
            else
            {
                // Hitting any other object, like a miss, drops the current target and restores the
                // pointer crosshair.
                if (wareSwitch)
                {
                    ResetWareSwitch();
                }
                if (lightSwitch)
                {
                    ResetLightSwitch();
                }

            }
        }
        else
        {
            if (wareSwitch)
            {
                ResetWareSwitch();
            }
            if (lightSwitch)
            {
                ResetLightSwitch();
            }
        }
    }

    private void ResetWareSwitch()
    {
        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
        wareSwitch.GetComponent<HightLight>().RemoveHightLight();
        wareSwitch = null;
    }

    private void ResetLightSwitch()
    {
        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
        lightSwitch.GetComponent<HightLight>().RemoveHightLight();
        lightSwitch = null;
    }
}
