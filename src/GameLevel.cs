/*
 * Per-level component placed on each level prefab, holding the start and target transforms plus
 * flags for control buttons, UI use and role behaviour. GameCtrl instantiates the prefab, moves
 * the role to GetStartPos and calls Release before destroying the instance.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour
{
    public Transform posTsf;                //开始的位置
    public Transform posTarget;            //结束的位置


    public bool showLeftButton = true;          //是否显示向左按钮
    public bool showRightButton = true;         //是否显示向右按钮
    public bool showJumpButton = true;        //是否显示跳跃按钮

    public bool useUICtrl = true;             //是否使用UI管理系统

    public bool isContrary = false;           //是否使用的是不一样的

    public bool unitCanDrag = true;           //是否可以拖拽角色

    public bool unitIsKinematic = false;      //角色是否为Kinematic


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Release()
    {

    }

    public Vector3 GetStartPos()
    {
        // Falls back to the world origin when no start transform is assigned, so such a level
        // spawns the role at (0, 0, 0).
        if (null == posTsf)
        {
            return Vector3.zero;
        }
        return posTsf.position;
    }

    public Vector3 GetTargetPos()
    {
        // Same origin fallback when no target transform is assigned.
        if (null == posTarget)
        {
            return Vector3.zero;
        }
        return posTarget.position;
    }

}
