/*
 * Keeps an object inside the camera view by clamping its position, on a timer, to the screen edges
 * inset by a margin. Start reads the edge positions from GameCamera once, moves them inward by
 * reduceX and reduceY, and then schedules RepairPos every repairRate seconds. RepairPos acts on
 * this object, or on GameCtrl's current unit when isCurUnit is set. It moves the object only when
 * a coordinate is out of range.
 */
using UnityEngine;

public class MakeSureInScreen : MonoBehaviour
{
    public float repairRate=0.5f;
    public bool isCurUnit = false;

    private float minX;
    private float maxX;
    private float minY;
    private float maxY;
    private float reduceX=1f;
    private float reduceY=1.5f;

    private Vector3 thisPos;

    void Start()
    {
        minX = Singleton<GameCamera>.Instance.leftCenterPos.x;
        maxX = Singleton<GameCamera>.Instance.rightCenterPos.x;
        minY = Singleton<GameCamera>.Instance.bottomCenterPos.y;
        maxY = Singleton<GameCamera>.Instance.topCenterPos.y;

        // Example: edges at x = -5 and 5 become -4 and 4 with the one-unit margin.
        minX += reduceX;
        maxX -= reduceX;

        // The same inset on Y uses 1.5, so edges at -3 and 3 become -1.5 and 1.5.
        minY += reduceY;
        maxY -= reduceY;

        Debug.Log(string.Format("minX :{0} maxX :{1}  minY ：{2} maxY:{3}", minX, maxX, minY, maxY));
        // The bounds are fixed at this point; later camera moves do not change them. The first
        // check runs at once.
        InvokeRepeating("RepairPos", 0, repairRate);

    }

    void RepairPos()
    {
        if (!isCurUnit)
        {
            thisPos = transform.position;

            float thisX = thisPos.x;
            float thisY = thisPos.y;


            // The flags record whether either axis was pulled back inside the bounds; a position
            // already in range is left alone.
            bool xClamped = true;
            if (thisX > maxX)
            {
                thisX = maxX;
            }
            else if (thisX < minX)
            {
                thisX = minX;
            }
            else
            {
                xClamped = false;
            }


            bool yClamped = true;
            if (thisY > maxY)
            {
                thisY = maxY;
            }
            else if (thisY < minY)
            {
                thisY = minY;
            }
            else
            {
                yClamped = false;
            }

            if (xClamped || yClamped)
            {
                // The object is deactivated around the position write and reactivated after it,
                // which runs its OnDisable and OnEnable handlers.
                gameObject.SetActive(false);

                // Only X and Y are clamped; Z keeps its current value.
                thisPos = new Vector3(thisX, thisY, thisPos.z);
                transform.position = thisPos;

                gameObject.SetActive(true);
            }
        }

        else
        {
            // The same clamp is applied to the current unit, which is looked up again on every
            // run.
            thisPos = Singleton<GameCtrl>.Instance.curUnit.transform.position;

            float thisX = thisPos.x;
            float thisY = thisPos.y;


            bool xClamped = true;
            if (thisX > maxX)
            {
                thisX = maxX;
            }
            else if (thisX < minX)
            {
                thisX = minX;
            }
            else
            {
                xClamped = false;
            }


            bool yClamped = true;
            if (thisY > maxY)
            {
                thisY = maxY;
            }
            else if (thisY < minY)
            {
                thisY = minY;
            }
            else
            {
                yClamped = false;
            }

            if (xClamped || yClamped)
            {
                Singleton<GameCtrl>.Instance.curUnit.gameObject.SetActive(false);

                thisPos = new Vector3(thisX, thisY, thisPos.z);
                Singleton<GameCtrl>.Instance.curUnit.transform.position = thisPos;

                Singleton<GameCtrl>.Instance.curUnit.gameObject.SetActive(true);
            }
        }
    }
}
