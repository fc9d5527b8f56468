/*
 * Drives the player's interaction with the kitchen. While Configs.IS_CANMOVE is true, each frame
 * casts a ray from the view transform, records what it hits in the ray_* fields, highlights that
 * target and sets the centre prompt through UICtrl. The Space key then calls ButtonClick, which
 * acts on those fields together with hand_item, the object being held. The ray_* fields are the
 * only link between the two methods, so a press acts on whatever the latest ray pass recorded.
 * While IS_CANMOVE is false, the ray is skipped, Space only cuts with knief, and X leaves the
 * knife or seasoning mode.
 */
using UnityEngine;
public class PlayerCtrl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts reach the controller through this field; if a second
    /// PlayerCtrl wakes later, it overwrites the first.
    /// </summary>
    public static PlayerCtrl Instance;

    /// <summary>
    /// Parent transform passed to PutDown when the held object is placed on a table or on the pass.
    /// </summary>
    public Transform item_par;

    /// <summary>
    /// Found as the child named "view" in Start; its position and forward direction define the
    /// interaction ray.
    /// </summary>
    private Transform view; //摄像机


    /// <summary>
    /// Null means empty hands. It is set by picking up or buying, and cleared when the object goes
    /// into a container, onto a utensil or onto a table.
    /// </summary>
    private GameObject hand_item; //手上拿的物品
    /// <summary>
    /// Parent object of the last hit collider on the item layer that is not a table; it carries
    /// Item and stays highlighted while aimed at.
    /// </summary>
    private GameObject ray_item;
    /// <summary>
    /// Holds the hit collider's own object rather than its parent, unlike ray_item; ray_tabel_point
    /// keeps where the ray touched it.
    /// </summary>
    private GameObject ray_tabel;
    /// <summary>
    /// Only set when the held object fits the hit utensil, so a non-null value tells ButtonClick
    /// the held object may be placed there.
    /// </summary>
    private GameObject ray_utensil;
    /// <summary>
    /// Trash, door and drawer are highlighted switch-layer targets; ResetLayerToSwitch clears all
    /// three together.
    /// </summary>
    private Trash ray_trash;
    private Door ray_door;
    private Drawer ray_drawer;

    //hand
    private Transform hand;
    //桌子射线检测的点
    Vector3 ray_tabel_point;

    //根据商店的情况确定是否将东西捡起来
    private GameObject ray_sell;

    public GameObject CloseBtn;
    public Transform PassPanel;

    /// <summary>
    /// A non-null knief or seasoning marks the mode that X and Btn_Close leave; ButtonClick sets
    /// seasoning when pouring starts.
    /// </summary>
    [HideInInspector] public Knief knief;
    [HideInInspector] public Seasoning seasoning;

    private bool is_check_item;

    /// <summary>
    /// Instance is assigned in Awake, which runs before any Start, so other scripts can read it
    /// from their own Start.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// Both children are looked up by name. CloseBtn starts hidden and is shown again when a cut or
    /// pour begins in ButtonClick.
    /// </summary>
    void Start()
    {
        view = transform.Find("view");
        hand = transform.Find("hand");
        CloseBtn.SetActive(false);
    }

    /// <summary>
    /// Space reaches ButtonClick in both modes. The ray only runs while movement is allowed, so the
    /// targets stay as they were while cutting or seasoning.
    /// </summary>
    void Update()
    {
        if (!Configs.IS_CANMOVE)
        {
            if (Input.GetKeyDown(KeyCode.X))
            {
                if (knief) knief.ExitCut();
                if (seasoning)
                {
                    // hand_item is still the seasoning being poured, because the seasoning case of
                    // ButtonClick does not clear it.
                    CameraController.Instance.ExitView(hand_item);
                    seasoning = null;
                }
            }
            if (Input.GetKeyDown(KeyCode.Space))
            {
                ButtonClick();
            }
            // The early return stops the ray pass and stops ButtonClick from firing a second time
            // this frame.
            return;
        }
        // The ray runs before the Space check, so a press acts on the target seen in this same
        // frame.
        RayCastCheck();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            ButtonClick();
        }
    }

    /// <summary>
    /// Casts one ray up to Configs.RAY_DISTANCE and branches on the layer it hits: item, switch,
    /// utensil, sell, any other layer, or no hit. Each branch stores its target in the matching
    /// ray_* field and calls RemoveHightLight on the targets it drops. It also sets the centre
    /// prompt, in most branches only when the target changes, so aiming at the same thing frame
    /// after frame does no UI work.
    /// </summary>
    private void RayCastCheck()
    {
        Ray ray = new Ray(view.position,view.forward);
        RaycastHit hit;
        // The mask has every bit set except those of the handItem and trigger layers, so the held
        // object and trigger volumes never block the ray. For example, if handItem were layer 8
        // and trigger layer 9, only bits 8 and 9 would be cleared.
        if (Physics.Raycast(ray, out hit, Configs.RAY_DISTANCE, ~(1 << LayerMask.NameToLayer("handItem")) & ~(1 << LayerMask.NameToLayer("trigger"))))
        {
            Debug.DrawRay(ray.origin, ray.direction * hit.distance, Color.red);
            is_check_item = true;
            GameObject obj;
            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("item"))
            {
                // Item colliders sit on a child object; the parent holds Item and the other
                // components looked up below.
                obj = hit.collider.transform.parent.gameObject; 
                if (ray_door)
                {
                    ray_door.RemoveHightLight();
                }
                ray_door = null;
                if (ray_trash)
                {
                    ray_trash.RemoveHightLight();
                }
                ray_trash = null;
                if (ray_drawer)
                {
                    ray_drawer.RemoveHightLight();
                }
                ray_drawer = null;
                ray_utensil = null;
                // Tables share the item layer but are told apart by tag, and are stored without
                // the step to the parent.
                if (hit.collider.gameObject.CompareTag("tabel"))
                {
                    // The prompt is chosen from hand_item only when a new table is hit:
                    // PutdownTabel when holding something, Point otherwise.
                    if (ray_tabel != hit.collider.gameObject)
                    {
                        UICtrl.Instance.HideItemList();
                        ray_tabel = hit.collider.gameObject;
                        if (hand_item)
                        {
                            UICtrl.Instance.UICenterCtrl(CENTER_TYPE.PutdownTabel);
                        }
                        else
                        {
                            UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                        }
                    }
                    //取得桌子上射线碰撞的点  
                    ray_tabel_point = hit.point;
                    if (ray_item) ray_item.GetComponent<Item>().RemoveHightLight();
                    ray_item = null;
                    if (ray_sell)
                    {
                        ray_sell.GetComponent<Sell>().RemoveHightLight();
                    }
                    ray_sell = null;
                    // Returning here skips the item handling below, so ray_item stays null while
                    // the ray is on a table.
                    return;
                }
                // Highlight, item list and prompt are only updated when the aimed item changes;
                // the prompt depends on the aimed item's tag and the held object's tag.
                if (ray_item != obj)
                {
                    ray_tabel = null;
                    if (ray_sell) ray_sell.GetComponent<Sell>().RemoveHightLight();
                    ray_sell = null;
                    if (ray_item) ray_item.GetComponent<Item>().RemoveHightLight();
                    ray_item = obj;
                    ray_item.GetComponent<Item>().AddHightLight();
                    switch (obj.tag)
                    {
                        // An empty hand can take a container, and a held uncontainer can go into
                        // it. A held seasoning shows Liquid when its object is named Liquid, and
                        // Seasoning otherwise, but only if the target has ItemList; anything else
                        // shows Point.
                        case "container":
                            UICtrl.Instance.ShowItemList(ray_item.GetComponent<Item>());
                            if (hand_item == null)
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            }
                            else if (hand_item.tag == "uncontainer")
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.TakeinContainer);
                            }
                            else if (hand_item.tag == "seasoning" && ray_item.GetComponent<ItemList>())
                            {
                                if(hand_item.name=="Liquid")
                                {
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Liquid);
                                }
                                else
                                {
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Seasoning);
                                }
                            }
                            else
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                            }
                            break;
                        // Empty hands, a held container and a held supeLadle all show Hand, and a
                        // held knief shows Knief. A held seasoning works as it does for
                        // containers; any other held tag leaves the previous prompt in place.
                        case "uncontainer":
                            UICtrl.Instance.ShowItemList(ray_item.GetComponent<Item>());
                            if (hand_item == null)
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            }
                            else if(hand_item.tag=="container")
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            }
                            else if(hand_item.tag == "knief")
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Knief);
                            }
                            else if(hand_item.tag=="supeLadle")
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            }
                            else if(hand_item.tag == "seasoning" && ray_item.GetComponent<ItemList>())
                            {
                                if(hand_item.name=="Liquid")
                                {
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Liquid);
                                }
                                else
                                {
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Seasoning);
                                }
                            }
                            break;
                        // Seasoning and knief can only be taken with empty hands; otherwise the
                        // prompt is Point.
                        case "seasoning":
                        case "knief":
                            UICtrl.Instance.ShowItemList(ray_item.GetComponent<Item>());
                            if (hand_item == null)
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            }
                            else
                            {
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                            }
                            break;
                        // Other tags are still highlighted and stored in ray_item, so ButtonClick
                        // can act on them, but the prompt and item list are left unchanged.
                        default:
                            break;
                    }
                }
            }
            else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("switch"))
            {
                // Door, trash and drawer share the switch layer and are told apart by tag; each
                // case clears every other target field.
                if (hit.collider.gameObject.CompareTag("door"))
                {
                    if (ray_door != hit.collider.GetComponent<Door>())
                    {
                        UICtrl.Instance.HideItemList();
                        if (ray_door)
                        {
                            ray_door.RemoveHightLight();
                        }
                        ray_door = hit.collider.GetComponent<Door>();
                        ray_door.AddHightLight();
                        // The prompt is chosen from the door state only when a new door is aimed
                        // at.
                        if (ray_door.state == Door.DoorState.Open)
                        {
                            UICtrl.Instance.UICenterCtrl(CENTER_TYPE.CloseDoor);
                        }
                        else
                        {
                            UICtrl.Instance.UICenterCtrl(CENTER_TYPE.OpenDoor);
                        }
                    }
                    if (ray_item)
                    {
                        ray_item.GetComponent<Item>().RemoveHightLight();
                    }
                    ray_item = null;
                    ray_tabel = null;
                    if (ray_trash)
                    {
                        ray_trash.RemoveHightLight();
                    }
                    ray_trash = null;
                    if (ray_drawer)
                    {
                        ray_drawer.RemoveHightLight();
                    }
                    ray_drawer = null;
                    if (ray_sell)
                    {
                        ray_sell.GetComponent<Sell>().RemoveHightLight();
                    }
                    ray_sell = null;
                    ray_utensil = null;
                }
                else if(hit.collider.gameObject.CompareTag("trash"))
                {
                    // The Trash component sits on the parent of the hit collider, whereas Door and
                    // Drawer are taken from the collider itself.
                    if(ray_trash != hit.collider.transform.parent.GetComponent<Trash>())
                    {
                        if (ray_trash)
                        {
                            ray_trash.RemoveHightLight();
                        }
                        UICtrl.Instance.HideItemList();
                        ray_trash = hit.collider.transform.parent.GetComponent<Trash>();
                        ray_trash.AddHightLight();
                        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Trash);
                    }
                    if (ray_item)
                    {
                        ray_item.GetComponent<Item>().RemoveHightLight();
                    }
                    ray_item = null;
                    ray_tabel = null;
                    if (ray_door)
                    {
                        ray_door.RemoveHightLight();
                    }
                    ray_door = null;
                    if (ray_drawer)
                    {
                        ray_drawer.RemoveHightLight();
                    }
                    ray_drawer = null;
                    if (ray_sell)
                    {
                        ray_sell.GetComponent<Sell>().RemoveHightLight();
                    }
                    ray_sell = null;
                    ray_utensil = null;
                }
                else if (hit.collider.gameObject.CompareTag("drawer"))
                {
                    // Unlike doors, a drawer is re-highlighted and its prompt recomputed every
                    // frame, so the prompt follows the drawer's state after it opens or closes;
                    // drawers reuse the CloseDoor and OpenDoor prompts.
                    if(ray_drawer!=null && ray_drawer != hit.collider.gameObject.GetComponent<Drawer>())
                    {
                            ray_drawer.RemoveHightLight();
                    }
                    ray_drawer = hit.collider.gameObject.GetComponent<Drawer>();
                    ray_drawer.AddHightLight();
                    UICtrl.Instance.HideItemList();
                    if (ray_drawer.DrawerState == DrawerState.Open)
                    {
                        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.CloseDoor);
                    }
                    else if(ray_drawer.DrawerState == DrawerState.Close)
                    {
                        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.OpenDoor);
                    }
                    if (ray_item)
                    {
                        ray_item.GetComponent<Item>().RemoveHightLight();
                    }
                    ray_item = null;
                    ray_tabel = null;
                    if (ray_door)
                    {
                        ray_door.RemoveHightLight();
                    }
                    ray_door = null;
                    if (ray_trash)
                    {
                        ray_trash.RemoveHightLight();
                    }
                    ray_trash = null;
                    if (ray_sell)
                    {
                        ray_sell.GetComponent<Sell>().RemoveHightLight();
                    }
                    ray_sell = null;
                    ray_utensil = null;
                }
            } 
            else if(hit.collider.gameObject.layer==LayerMask.NameToLayer("utensil"))
            {
                // This block only runs when the aimed collider differs from ray_utensil. If no fit
                // was found, ray_utensil stays null, so the check repeats every frame and notices
                // a change in the held object.
                if(ray_utensil!=hit.collider.gameObject)
                {
                    // Accepted pairs are a Pan or FryingPan container on a gasCooker, a Pan
                    // container at a waterPool, and an uncontainer on decoct or toast. With empty
                    // hands or any other pairing, ray_utensil stays null and no prompt is set.
                    ray_utensil = null;
                    if(hand_item)
                    {
                        if(hand_item.tag == "container")
                        {
                            if(hit.collider.gameObject.tag== "gasCooker")
                            {
                                if(hand_item.GetComponent<Container>().containerType == ContainerType.Pan||
                                    hand_item.GetComponent<Container>().containerType == ContainerType.FryingPan)
                                {
                                    ray_utensil = hit.collider.gameObject;
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.PutdownTabel);
                                }
                            }
                            else if(hit.collider.gameObject.tag== "waterPool")
                            {
                                if (hand_item.GetComponent<Container>().containerType == ContainerType.Pan)
                                {
                                    ray_utensil = hit.collider.gameObject;
                                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.PutdownTabel);
                                }
                            }
                        }
                        else if (hit.collider.gameObject.tag == "decoct"||
                            hit.collider.gameObject.tag=="toast")
                        {
                            if (hand_item.tag == "uncontainer")
                            {
                                ray_utensil = hit.collider.gameObject;
                                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.PutdownTabel);
                            }
                        }
                    }
                    ray_tabel = null;
                    if (ray_item)
                    {
                        ray_item.GetComponent<Item>().RemoveHightLight();
                    }
                    ray_item = null;
                    ResetLayerToSwitch();
                    if (ray_sell)
                    {
                        ray_sell.GetComponent<Sell>().RemoveHightLight();
                    }
                    ray_sell = null;
                }
            }
            else if(hit.collider.gameObject.layer==LayerMask.NameToLayer("sell"))
            {
                // With a Container in hand, a counter is offered only if it has no SellWare, so a
                // purchase can go into that container; holding anything else clears ray_sell and
                // shows Point. With empty hands any counter is offered.
                if(hand_item)
                {
                    if(hand_item.GetComponent<Container>() && !hit.collider.GetComponent<SellWare>())
                    {
                        if (ray_sell != hit.collider.gameObject)
                        {
                            if (ray_sell)
                            {
                                ray_sell.GetComponent<Sell>().RemoveHightLight();
                            }
                            ray_sell = hit.collider.gameObject;
                            ray_sell.GetComponent<Sell>().AddHightLight();
                            UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                            UICtrl.Instance.ShowItemList(ray_sell.GetComponent<Sell>());
                        }
                    }
                    else
                    {
                        if (ray_sell)
                        {
                            ray_sell.GetComponent<Sell>().RemoveHightLight();
                        }
                        ray_sell = null;
                        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                    }
                }
                else
                {
                    if (ray_sell != hit.collider.gameObject)
                    {
                        if (ray_sell)
                        {
                            ray_sell.GetComponent<Sell>().RemoveHightLight();
                        }
                        ray_sell = hit.collider.gameObject;
                        ray_sell.GetComponent<Sell>().AddHightLight();
                        UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Hand);
                        UICtrl.Instance.ShowItemList(ray_sell.GetComponent<Sell>());
                    }
                }
                ray_utensil = null;
                ray_tabel = null;
                if (ray_item)
                {
                    ray_item.GetComponent<Item>().RemoveHightLight();
                }
                ray_item = null;
                ResetLayerToSwitch();
            }
            else
            {
                // On any other layer the item list is hidden, Point is shown only if something was
                // targeted, and then every target is cleared; the no-hit branch below does the
                // same except for hiding the list.
                UICtrl.Instance.HideItemList();
                if (ray_item || ray_door || ray_trash||ray_utensil||ray_sell||ray_tabel)
                {
                    UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                }
                if (ray_item)
                {
                    ray_item.GetComponent<Item>().RemoveHightLight();
                }
                ray_item = null;
                ResetLayerToSwitch();
                ray_tabel = null;
                ray_utensil = null;
                if (ray_sell)
                {
                    ray_sell.GetComponent<Sell>().RemoveHightLight();
                }
                ray_sell = null;
            }
        }
        else
        {
            if (ray_item || ray_door || ray_trash||ray_utensil||ray_sell||ray_tabel)
            {
                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
            }
            if (ray_item)
            {
                ray_item.GetComponent<Item>().RemoveHightLight();
            }
            ray_item = null;
            ResetLayerToSwitch();
            ray_tabel = null;
            ray_utensil = null;
            if (ray_sell)
            {
                ray_sell.GetComponent<Sell>().RemoveHightLight();
            }
            ray_sell = null;
        }
    }

    /// <summary>
    /// Removes the highlight from the door, trash and drawer targets and clears them; branches that
    /// leave the switch layer call it.
    /// </summary>
    private void ResetLayerToSwitch()
    {
        if(ray_door)
        {
            ray_door.RemoveHightLight();
        }
        ray_door = null;
        if (ray_trash)
        {
            ray_trash.RemoveHightLight();
        }
        ray_trash = null;
        if(ray_drawer)
        {
            ray_drawer.RemoveHightLight();
        }
        ray_drawer = null;
    }

    /// <summary>
    /// Acts on the current targets in a fixed priority: an aimed item first, then a fitting
    /// utensil, a shop counter, a table with something held, a door, the trash with something held,
    /// and a drawer. An aimed item is picked up with empty hands or combined according to the held
    /// tag. Only the first matching case runs for each press.
    /// </summary>
    public void ButtonClick()
    {
        //切菜
        if (!Configs.IS_CANMOVE)
        {
            // While movement is locked a press only cuts, and with no knief it does nothing.
            if(knief)
            {
                knief.Cut();
            }
            return;
        }
        // With empty hands the aimed item becomes held and PickUp receives the hand transform;
        // clearing ray_item makes the next ray pass retarget.
        if (ray_item&&!hand_item)
        {
            hand_item = ray_item;
            ray_item.GetComponent<Item>().RemoveHightLight();
            ray_item = null;
            hand_item.GetComponent<IItem>().PickUp(hand);
        }
        else if(ray_item&&hand_item)
        {
            Debug.Log(ray_item.tag);
            switch (hand_item.tag)
            {
                // Holding a container: an aimed uncontainer goes into it, and an aimed item tagged
                // trash is destroyed, while the container stays in hand.
                case "container":
                    if (ray_item.tag == "uncontainer")
                    {
                        ray_item.GetComponent<UnContainer>().IntoContainer(hand_item.transform);
                    }
                    else if(ray_item.tag=="trash")
                    {
                        ray_item.GetComponent<Item>().Destroy();
                    }
                    break;
                // Holding an uncontainer: it is put into the aimed container and added to that
                // container's lst, and the hands become empty.
                case "uncontainer":
                    if (ray_item.tag == "container")
                    {
                        hand_item.GetComponent<UnContainer>().TakeInItem(ray_item.transform);
                        ray_item.GetComponent<Container>().lst.Add(hand_item.GetComponent<UnContainer>());
                        hand_item = null;
                    }
                    break;
                // Holding the knief over an uncontainer starts cutting and shows CloseBtn; the
                // knife stays in hand.
                case "knief":
                    if (ray_item.GetComponent<UnContainer>())
                    {
                        CloseBtn.SetActive(true);
                        hand_item.GetComponent<Knief>().ReadyCut(ray_item.transform);
                    }
                    break;
                // The ladle only acts on Pan or Bowl containers.
                case "supeLadle":
                    if(ray_item.GetComponent<Container>())
                    {
                        Container c = ray_item.GetComponent<Container>();
                        if (c.containerType == ContainerType.Pan||
                            c.containerType == ContainerType.Bowl)
                        {
                            hand_item.GetComponent<SoupLadle>().DoSomeThing(c);
                        }
                    }
                    break;
                // Pouring needs a target with ItemList. The camera moves to the target when a
                // CameraController exists, and seasoning is recorded so that X or Btn_Close can
                // leave the mode.
                case "seasoning":
                    if (ray_item.GetComponent<ItemList>())
                    {
                        CloseBtn.SetActive(true);
                        hand_item.GetComponent<Seasoning>().PourInto(ray_item.transform);
                        if (CameraController.Instance != null)
                        {
                            CameraController.Instance.EnterView(ray_item.transform);
                        }
                        seasoning = hand_item.GetComponent<Seasoning>();
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            //实现菜品的下锅逻辑
            if(ray_utensil)
            {
                // Which component the held object carries was checked when ray_utensil was set:
                // Container for gasCooker and waterPool, UnContainer for decoct and toast. The
                // object and the utensil are linked both ways, and cooking starts at once if the
                // utensil is already open.
                switch (ray_utensil.tag)
                {
                    case "gasCooker":
                        {
                            Container c = hand_item.GetComponent<Container>();
                            CookingUtensil utensil = ray_utensil.GetComponent<CookingUtensil>();
                            c.PutDown(ray_utensil.transform.parent, ray_utensil.transform.position);
                            c.utensil = utensil;
                            utensil.container = c;
                            if (utensil.is_Open)
                            {
                                c.StartCooking(utensil.pattern);
                            }
                            break;
                        }
                    case "waterPool":
                        {
                            Container c = hand_item.GetComponent<Container>();
                            CookingUtensil utensil = ray_utensil.GetComponent<CookingUtensil>();
                            c.PutDown(ray_utensil.transform.parent, ray_utensil.transform.position);
                            c.utensil = utensil;
                            utensil.container = c;
                            if (utensil.is_Open)
                            {
                                c.StartCooking(utensil.pattern);
                            }
                            break;
                        }
                    case "decoct":
                    case "toast":
                        {
                            UnContainer unc = hand_item.GetComponent<UnContainer>();
                            CookingUtensil utensil = ray_utensil.GetComponent<CookingUtensil>();
                            unc.utensil = utensil;
                            unc.PutDown(ray_utensil.transform.parent, ray_utensil.transform.position);
                            utensil.unContainer = unc;
                            if (utensil.is_Open)
                            {
                                unc.StartCooking(utensil.pattern);
                            }
                            break;
                        } 
                    default:
                        break;
                }
                // After placing, the prompt resets and the hands empty; clearing ray_utensil lets
                // the next ray pass retarget.
                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                hand_item.GetComponent<Item>().RemoveHightLight();
                hand_item = null;
                ray_utensil = null;
            }
            else if(ray_sell)
            {
                // A purchase is held if the hands are empty; otherwise it goes into the held
                // object through its UnContainer. RayCastCheck only keeps ray_sell with empty
                // hands or a held Container.
                GameObject obj = ray_sell.GetComponent<Sell>().BuyItem();
                if(!hand_item)
                {
                    hand_item = obj;
                    hand_item.GetComponent<IItem>().PickUp(hand);
                }
                else
                {
                    obj.GetComponent<UnContainer>().IntoContainer(hand_item.transform);
                }
            }
            else if(hand_item &&ray_tabel)
            {
                UICtrl.Instance.UICenterCtrl(CENTER_TYPE.Point);
                // On the pass only a Dish or Bowl container is handed over: it is put at
                // PassPanel, and its transform's parent after PutDown goes to PassGreens. Other
                // containers and non-containers are put down at the ray point, as on any table.
                if (ray_tabel.GetComponent<Pass>() && hand_item.GetComponent<Container>())
                {
                    if (hand_item.GetComponent<Container>().containerType == ContainerType.Dish ||
                        hand_item.GetComponent<Container>().containerType == ContainerType.Bowl)
                    {
                        hand_item.GetComponent<IItem>().PutDown(item_par, PassPanel.position);
                        ray_tabel.GetComponent<Pass>().PassGreens(hand_item.transform.parent.gameObject);
                    }
                    else
                    {
                        hand_item.GetComponent<IItem>().PutDown(item_par, ray_tabel_point);
                    }
                }
                else
                {
                    hand_item.GetComponent<IItem>().PutDown(item_par, ray_tabel_point);
                }
                // Clearing ray_tabel makes the next ray pass treat the table as new and set its
                // prompt again.
                hand_item = null;
                ray_tabel = null;
            }
            else if(ray_door)
            {
                // A door press works whether or not something is held.
                ray_door.RunAction();
            }
            else if(ray_trash && hand_item)
            {
                // Trash only acts while something is held; Item.Destroy is called on the held
                // object.
                hand_item.GetComponent<Item>().Destroy();
            }
            else if(ray_drawer)
            {
                // The drawer toggles between Close and Open; any other DrawerState is ignored.
                if(ray_drawer.DrawerState==DrawerState.Close)
                {
                    ray_drawer.OpenDrawer();
                }
                else if(ray_drawer.DrawerState == DrawerState.Open)
                {
                    ray_drawer.CloseDrawer();
                }
            }
        }
    }

    /// <summary>
    /// Leaves the knife and seasoning modes and hides CloseBtn; unlike the X key, it checks that
    /// CameraController exists before calling ExitView.
    /// </summary>
    public void Btn_Close()
    {
        if(knief)
        {
            CloseBtn.SetActive(false);
            knief.ExitCut();
        } 
        if(seasoning)
        {
            Debug.Log("关闭");
            CloseBtn.SetActive(false);
            if (CameraController.Instance != null)
            {
                CameraController.Instance.ExitView(hand_item);
            }
            seasoning = null;
        }
    }
}
