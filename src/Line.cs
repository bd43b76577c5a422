/*
 * Adds a two-point LineRenderer at start and each frame stretches it between gameObject1 and
 * gameObject2, leaving it where it was while either is null.
 */
using UnityEngine;

public class Line : MonoBehaviour
{
    private LineRenderer line;
    public GameObject gameObject1;
    public GameObject gameObject2;
    public Material mMaterial;
    
    void Start ()
    {
        line = gameObject.AddComponent<LineRenderer>();
        line.material = mMaterial;
        line.SetWidth(0.05F, 0.05F);
        line.SetVertexCount(2);
    }
	
	void Update ()
    {
		if(gameObject1 != null && gameObject2 != null)
        {
            line.SetPosition(0, gameObject1.transform.position);
            line.SetPosition(1, gameObject2.transform.position);
        }
	}
}
