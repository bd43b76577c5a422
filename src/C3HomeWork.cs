/*
 * After Move(true), each frame slides thisTsf down and otherTsf up at the same speed until
 * thisTsf's y is no longer above bottomPosY.
 */
using UnityEngine;

public class C3HomeWork : MonoBehaviour {
    public float speed;
    public Transform otherTsf;
    public Transform thisTsf;
    public float bottomPosY;
    public bool move = false;

    void Start()
    {
        
    }

    void Update()
    {
        if(move)
        {
            // Tested before the step, so the last frame can pass bottomPosY by up to one frame's
            // movement.
            if(thisTsf.position.y > bottomPosY)
            {
                thisTsf.Translate(Vector3.up * Time.deltaTime * -speed);
                otherTsf.Translate(Vector3.up * Time.deltaTime * speed);
            }
        }
    }

    public void Move(bool m)
    {
        move = m;
    }
}
