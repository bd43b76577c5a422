/*
 * Spawns a copy of bulletObject at startPoint's world position, parents it to startPoint,
 * activates it and gives it one 2D push.
 */
using UnityEngine;

public class EventFireObject : MonoBehaviour
{
    public GameObject bulletObject;
    public Transform startPoint;
    public Vector2 addForce;

    public void Fire()
    {
        GameObject myBullet = Instantiate(bulletObject);
        myBullet.transform.position = startPoint.position;
        myBullet.transform.parent = startPoint;
        myBullet.SetActive(true);

        // The spawned copy must carry a Rigidbody2D; addForce is applied once, in the default
        // force mode.
        myBullet.GetComponent<Rigidbody2D>().AddForce(addForce);
    }


}
