/*
 * Pools TextDmg labels for gold numbers in the same way as PoolTextDmg, as a separate
 * scene-persisting singleton, but shows each label exactly at the given position.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolTextGold : MonoBehaviour
{
    private static PoolTextGold instance = null;

    public static PoolTextGold Instance
    {
        get
        {
            return instance;
        }
        set
        {
        }
    }

    public TextDmg m_TextDmg;
    public Transform m_parent;
    List<TextDmg> lstTextDmg = new List<TextDmg>();

    // Use this for initialization
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Removes only this component, leaving a duplicate's game object in place.
            DestroyImmediate(this);
        }
    }

    void Start()
    {
        for (int i = 0; i < 5; i++)
        {
            TextDmg temp = Instantiate(m_TextDmg);
            temp.transform.SetParent(m_parent, false);
            temp.gameObject.SetActive(false);
            lstTextDmg.Add(temp);
        }
    }

    /// <summary>
    /// Reuses the first label not active in the hierarchy; with none free a new label is parented,
    /// kept and shown.
    /// </summary>
    public void ShowTextDmg(string s, Vector3 pos)
    {
        for (int i = 0; i < lstTextDmg.Count; i++)
        {
            if (!lstTextDmg[i].gameObject.activeInHierarchy)
            {
                lstTextDmg[i].transform.position = pos;
                lstTextDmg[i].Show(s);
                return;
            }
        }
        TextDmg temp = Instantiate(m_TextDmg);
        temp.transform.SetParent(m_parent, false);
        temp.gameObject.SetActive(false);
        lstTextDmg.Add(temp);
        temp.transform.position = pos;
        temp.Show(s);
    }
}
