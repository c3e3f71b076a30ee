/*
 * On start it clones the m_Item template once per equipment entry, parents each clone under
 * m_Parent while keeping its local layout, and fills it with that entry.
 */
using UnityEngine;

public class PopupEquipChar : MonoBehaviour
{
    public Transform m_Parent;
    public ItemEquipChar m_Item;

    void Start()
    {
        EquipCharData[] arr = EquipCharManager.Instance.GetAllEquipChar();
        for (int i = 0; i < arr.Length; i++)
        {
            ItemEquipChar item = Instantiate(m_Item);
            item.transform.SetParent(m_Parent, false);
            item.SetData(arr[i]);
        }
    }
}
