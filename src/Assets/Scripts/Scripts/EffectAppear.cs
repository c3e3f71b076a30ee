/*
 * An effect object that destroys itself one second after waking and lets callers set its
 * renderer's sorting order.
 */
using UnityEngine;

public class EffectAppear : MonoBehaviour
{
    public Renderer render;

    void Awake()
    {
        Destroy(gameObject, 1f);
    }

    public void SetLayer(int order)
    {
        render.sortingOrder = order;
    }
}
