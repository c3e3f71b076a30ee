/*
 * Moves a projectile toward the target given to Move at speed units per second. On arrival it
 * deals its stored damage to the current mob through StageManager, with no floating number, and
 * destroys itself.
 */
using UnityEngine;

public class ProjectileScript : MonoBehaviour
{
    public Vector3 impactNormal;
    public float speed = 10f;
    double m_Dmg;
    Vector3 m_Target;
    bool isMove = false;

    public void SetDmg(double dmg)
    {
        m_Dmg = dmg;
    }

    public void Move(Vector3 target)
    {
        m_Target = target;
        isMove = true;
    }

    void Update()
    {
        if (isMove)
        {
            transform.position = Vector3.MoveTowards(transform.position, m_Target, speed * Time.deltaTime);
            // MoveTowards returns the target exactly once the remaining distance fits in one step,
            // so this check is reached.
            if (transform.position == m_Target)
            {
                isMove = false;
                StageManager.Instance.Attack(m_Dmg);
                Destroy(gameObject);
            }
        }
    }
}
