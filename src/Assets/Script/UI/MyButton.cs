/*
 * Holds a button's enabled flag for other code to read, and shows or hides goEffect on its own,
 * independent of the flag.
 */
using UnityEngine;

public class MyButton : MonoBehaviour
{
    public GameObject goEffect;
    [HideInInspector]
    public bool m_IsEnable;

    public void SetEnable(bool enable, bool effect)
    {
        m_IsEnable = enable;
        goEffect.SetActive(effect);
    }
}
