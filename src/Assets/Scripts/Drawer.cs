/*
 * Slides a drawer with DOTween between its start position and the start plus EndValue. The state
 * is Moving during the tween and becomes Open or Close when it completes.
 */
using UnityEngine;
using DG;
using DG.Tweening;

public class Drawer : HightLight
{
    [Header("该方向初始位置的值")]
    public Vector3 InitVector;

    [Header("结束值")]
    public Vector3 EndValue;

    //终点位置
    private Vector3 EndVector;
    //抽屉的状态
    [Header("抽屉的当前状态")]
    public DrawerState DrawerState;
    [Header("推拉时间")]
    public float DuringTime;

    private void Start()
    {
        // The inspector InitVector is replaced by the scene position, and DuringTime is forced to
        // 1.5 s, so only EndValue takes effect from the inspector.
        InitVector = transform.localPosition;
        EndVector = InitVector + EndValue;
        DrawerState = DrawerState.Close;
        DuringTime = 1.5f;
    }

    public void OpenDrawer()
    {
        DrawerState = DrawerState.Moving;
        transform.DOLocalMove(EndVector, DuringTime).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            DrawerState = DrawerState.Open;
        });

    }

    public void CloseDrawer()
    {
        DrawerState = DrawerState.Moving;
        transform.DOLocalMove(InitVector, DuringTime).SetEase(Ease.InOutQuad).OnComplete(() =>
        {
            DrawerState = DrawerState.Close;
        });


    }
}
