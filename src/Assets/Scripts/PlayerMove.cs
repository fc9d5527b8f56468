/*
 * Drives a NavMeshAgent player each frame from WASD keys and from move_dir, which other code sets,
 * while Rotate turns the body in yaw and the "view" child in pitch. Each frame it also aims a
 * downward-tilted ray from view and places the "hand" child at the hit point or at a fixed reach.
 * Update does nothing while Configs.IS_CANMOVE is false, and Start must find view and hand before
 * Update or Rotate run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerMove : MonoBehaviour
{
    public float hand_item_distance = 5;
    private static PlayerMove instance;
    public float hand_item_height = 8;
    public float move_sp =20;
    public float rotate_sp = 20;
    [HideInInspector]
    UnityEngine.AI.NavMeshAgent agent;
    Transform view;
    public static PlayerMove Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerMove();
            }
            return instance;
        }
    }
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        view = transform.Find("view");
        hand = transform.Find("hand");
    }
    float cur_rotate = 0;
    Transform hand;
    // Update is called once per frame
    void Update()
    {
        if (!Configs.IS_CANMOVE)
        {
            return;
        }
        KeyBoardController();
        TouchController();
        CheckMaxDistanceObject();
    }
    //键盘控制
    void KeyBoardController()
    {
        if (Input.GetKey(KeyCode.W))
        {
            agent.Move(transform.forward * Time.deltaTime * move_sp);
        }
        else if (Input.GetKey(KeyCode.S))
        {
            agent.Move(-transform.forward * Time.deltaTime * move_sp);
        }
        if (Input.GetKey(KeyCode.A))
        {
            agent.Move(-transform.right * Time.deltaTime * move_sp);
        }
        else if(Input.GetKey(KeyCode.D))
        {
            agent.Move(transform.right * Time.deltaTime * move_sp);
        }
    }
    //触屏控制
    void TouchController()
    {
        // move_dir.x strafes and move_dir.y goes forward, both turned into the body's local frame,
        // so a zero vector adds no motion.
        agent.Move(transform.rotation * new Vector3(move_dir.x,0, move_dir.y) * Time.deltaTime * move_sp);
    }
    public Vector2  move_dir;
    float rotation_num = 0;
    public void Rotate(Vector2 delta)
    {
        rotation_num += delta.x;
        transform.Rotate(new Vector3(0, delta.x  * Time.deltaTime * rotate_sp, 0));
        Debug.LogWarning($"旋转值{delta.x  * Time.deltaTime * rotate_sp}");
        // Yaw has already been applied above, so only the pitch step is skipped when the new total
        // would leave ±90, e.g. cur_rotate 89.8 plus a 0.4 step gives 90.2 and is rejected.
        float rotate_num = cur_rotate - delta.y * Time.deltaTime * rotate_sp;
        if (rotate_num > 90 || rotate_num < -90 )
        {
            return;
        }
        view.Rotate(new Vector3(-delta.y * Time.deltaTime * rotate_sp, 0, 0));
        cur_rotate -= delta.y * Time.deltaTime * rotate_sp;
    }
    
    public Vector3 CheckMaxDistanceObject()
    {
        // Subtracting hand_item_height tilts the ray down; with the default 8 and a unit forward
        // vector it points mostly at the ground.
        Vector3 forword_point = view.forward - new Vector3(0, hand_item_height,0);
        Ray ray = new Ray(view.position, forword_point);
        Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
        RaycastHit hit;//碰撞邦定参数
        // The mask ignores the Default layer (bit 0) plus the handItem and trigger layers.
        if (Physics.Raycast(ray, out hit,int.MaxValue, ~(1 | 1 <<LayerMask.NameToLayer("handItem")| 1 << LayerMask.NameToLayer("trigger"))))
        {
            //distance表示碰撞点距离射线起始位置的距离
            if (hit.distance > hand_item_distance)
            {
                hand.position = forword_point.normalized * hand_item_distance + view.position;
                // Returns one unit ahead of view, not the hand position.
                return view.forward + view.position;
            }
            else
            {
                hand.position = hit.point;
                return hit.point;
            }

        }
        else
        {
            // A miss is handled like a hit beyond reach.
            hand.position = forword_point.normalized * hand_item_distance + view.position;
            return view.forward + view.position;
        }
        
    }
}
