/*
 * Only holds inspector references and a night colour; its Start, Update and FixedUpdate bodies are
 * empty.
 */
using UnityEngine;

public class C3ExturaWork : MonoBehaviour
{
    public Transform rotateTsf;
    public Transform dragTsf;
    public SpriteRenderer bgSprite;
    public Color nightColor;
    public GameObject targetObject;

    void Start()
    {
    }

    void Update()
    {
    }

    private void FixedUpdate()
    {
    }
}
