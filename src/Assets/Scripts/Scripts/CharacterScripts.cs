/*
 * Drives one spawned character in the scene. `SetData` places it at its slot and must run before
 * the first `Update`, which reads `m_Data`. `Update` counts time and starts the Attack animation
 * at each interval. The Spine `attack` event then deals damage, either directly to the stage or
 * through a projectile, so damage lands at the animation's hit frame. Reset events stop attacks or
 * destroy the object.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterScripts : MonoBehaviour,IListener
{
    SkeletonAnimation animation;
    float currentTime = 0;
    public GameObject bullet;
    public float speed = 1000f;
    CharacterData m_Data;
    Renderer render;
    Spine.Bone bone;
    void Start()
    {
        animation = gameObject.GetComponent<SkeletonAnimation>();
        render = gameObject.GetComponent<Renderer>();
        // Lower and further-left characters draw on top; for example, position (2, 1) gives order
        // 700.
        render.sortingOrder = (int)(1000 - (transform.position.x * 100 + transform.position.y * 100));
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESET_UI, this);
        EventManager.Instance.AddListener(EVENT_TYPE.RESET_GAME, this);
        bone = animation.skeleton.FindBone("top");
        animation.state.Event += HandleEvent;
    }
    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // Damage is dealt only when the animation fires this event, not when the attack starts.
        if (e.Data.name == "attack")
        {
            OnAtk();
        }
    }
    bool isGetPos = false;
    Vector3 pHit;
    void OnAtk()
    {
        // Type 1 hits the stage directly. Other types shoot a projectile from the "top" bone, or
        // from half a unit above the origin when that bone is missing.
        if (m_Data.Type != 1)
        {
            Vector3 fromPos = transform.position + new Vector3(0, 0.5f, 0);
            if (bone != null)
            {
                fromPos = transform.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
            }
            // The target point is looked up until one is found, then cached for later shots. If
            // none exists yet, no shot is fired.
            if (!isGetPos)
            {
                Transform atkPoint = StageManager.Instance.GetMobAtkPoin(m_Data.Type);
                if (atkPoint != null)
                {
                    pHit = atkPoint.position;
                    isGetPos = true;
                }
            }
            if (isGetPos)
            {

                GameObject newBullet = Instantiate(bullet, fromPos, Quaternion.identity);

                ProjectileScript projectile = newBullet.GetComponent<ProjectileScript>();
                newBullet.transform.LookAt(pHit);
                projectile.impactNormal = pHit;
                projectile.Move(pHit);
                // Damage per hit is final attack times base attack speed.
                projectile.SetDmg(m_Data.AtkFinal*m_Data.AtkSpdBase);
            }

        }
        else
        {
            StageManager.Instance.Attack(m_Data.AtkFinal*m_Data.AtkSpdBase);
        }
    }
    public void SetData(CharacterData data)
    {
        m_Data = data;
        Pos pos = PosManager.Instance.GetPos(m_Data.Id);
        transform.position = new Vector3(pos.X, pos.Y, 0);

    }

    void Update()
    {
        
        currentTime += Time.deltaTime;
        // `AtkSpdFinal` is the interval in seconds between attacks.
        if (currentTime >= m_Data.AtkSpdFinal)
        {
            currentTime = 0;
            Atk();
        }
    }

    void Atk()
    {
        animation.state.SetAnimation(0, "Attack", false);
        // Intervals shorter than 0.8 s speed up the animation so it fits. For example, 0.4 s gives
        // a time scale of 2.
        if (m_Data.AtkSpdFinal < 0.8f)
        {
            animation.timeScale = 0.8f /m_Data.AtkSpdFinal;
        }else
        {
            animation.timeScale = 1f;
        }
    }

    IEnumerator Atk1()
    {
        yield return new WaitForSeconds(0.5f);
        StageManager.Instance.Attack(m_Data.AtkFinal * m_Data.AtkSpdFinal);
    }
    public void OnEvent(EVENT_TYPE Event_Type, Component Sender,object param = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.RESET_GAME:
                // A large negative timer keeps the character from attacking until the object is
                // destroyed or the timer catches up.
                currentTime = -99999999;
                break;
            case EVENT_TYPE.UPDATE_RESET_UI:
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }
}
