/*
 * Shows the amount of the resource chosen by Id and refreshes it when an UPDATE_RESOURCE event
 * names that id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemResource : MonoBehaviour , IListener
{
    public Text m_LbValue;
    public int Id;
    ResourceData res;

    // Start is called before the first frame update
    void Start()
    {
        GetResourceData();
        EventManager.Instance.AddListener(EVENT_TYPE.UPDATE_RESOURCE, this);
        
    }

    public void OnEvent(EVENT_TYPE Event_Type, Component Sender, object Pram = null)
    {
        switch (Event_Type)
        {
            case EVENT_TYPE.UPDATE_RESOURCE:
                {
                    
                    ResourceData data = (ResourceData)Pram;
                    if (data.Id == Id)
                    {
                        // The label reads from the ResourceData fetched in Start, and the event
                        // payload is only used to match the id.
                        m_LbValue.text = Carry.Convert(res.ValueCurrent);
                    }
                }break;
        }
    }
    void GetResourceData()
    {
        res = ResourceManager.Instance.GetResource(Id);
        m_LbValue.text = Carry.Convert(res.ValueCurrent);
    }
}
