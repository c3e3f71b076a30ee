/*
 * Loads the equipment image table from a CSV resource and turns an equipment id into Spine
 * attachment names for the weapon, five body slots and three head slots. It is a singleton that
 * persists across scenes: the first instance loads the table, and later copies destroy themselves.
 * Ids with no row, such as the -1 HeroSpine passes for empty slots, get fixed default names.
 */
using UnityEngine;

public class EquipImageManager : MonoBehaviour {
    private EquipImageData[] imageDatas;

    public static EquipImageManager Instance
    {
        get
        {
            return instance;
        }

        set
        {
        }
    }

    // Use this for initialization
    void Awake () {
        if (instance == null)
        {
            instance = this;

            // Kept across scene loads, so the table is parsed only once.
            DontDestroyOnLoad(gameObject); 

            LoadCsv();
        }
        
        else
        {
            // A second copy is destroyed so Instance keeps pointing at the loaded table.
            DestroyImmediate(gameObject);
        }
	}

    private void LoadCsv()
    {
        //load csv
        TextAsset textAssetDataIns = (TextAsset)Resources.Load("CSV/mst_EquipImage");
        string[] data = textAssetDataIns.text.Split(new char[] { '\n' });

        // Row 0 is skipped, so the array has one entry per remaining line.
        imageDatas = new EquipImageData[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });

            imageDatas[i - 1] = new EquipImageData(row);
        }
    }

    private static EquipImageManager instance = null;   // Private instance variable

    public string GetWeapon(int id)
    {
        for (int i = 0; i < imageDatas.Length; i++)
        {
            if (imageDatas[i].ID == id)
            {
                // The number is padded to two digits: an image number of 7 gives "52_weapon07".
                return string.Format("52_weapon{0:00}", imageDatas[i].Weapon);
            }
        }

        return "52_weapon3";
    }

    public string[] GetBody(int id)
    {
        string[] body = new string[5];
        for (int i = 0; i < imageDatas.Length; i++)
        {
            if (imageDatas[i].ID == id)
            {
                // All five body slots share the same padded number, so one armour image sets the
                // whole body.
                string strTemp = string.Format("{0:00}", imageDatas[i].Body);
                body[0] = string.Format("42_UpperBody{0}", strTemp);
                body[1] = string.Format("31_Rhand{0}", strTemp);
                body[2] = string.Format("32_Lhand{0}", strTemp);
                body[3] = string.Format("51_Rleg{0}", strTemp);
                body[4] = string.Format("52_Lleg{0}", strTemp);

                return body;
            }
        }
        body[0] = "42_UpperBody";
        body[1] = "31_Rhand";
        body[2] = "32_Lhand";
        body[3] = "51_Rleg";
        body[4] = "52_Lleg";

        return body;
    }

    public string[] GetHead(int id)
    {
        string[] head = new string[3];
        for (int i = 0; i < imageDatas.Length; i++)
        {
            if (imageDatas[i].ID == id)
            {
                string strTemp = string.Format("{0:00}", imageDatas[i].Head);
                head[0] = string.Format("14_front_HAT{0}", strTemp);
                // When Head1 is 0, slot 1 is left null.
                if (imageDatas[i].Head1 != 0)
                {
                    head[1] = string.Format("15_back_HAT{0:00}", imageDatas[i].Head1);
                }
                head[2] = "12_fronthair";
                // The listed head values pick another front-hair attachment; other values keep the
                // default.
                if (imageDatas[i].Head == 1
                    || imageDatas[i].Head == 4
                    || imageDatas[i].Head == 20
                    || imageDatas[i].Head == 31
                    || imageDatas[i].Head == 34)
                {
                    head[2] = "12_fronthair3";
                }
                if (imageDatas[i].Head == 2
                    || imageDatas[i].Head == 3
                    || imageDatas[i].Head == 11)
                {
                    head[2] = "12_fronthair2";
                }

                return head;
            }
        }
        // Default head when no row matches: slot 1 is empty, which makes HeroSpine clear the back
        // hat.
        head[0] = "14_front_HAT4";
        head[1] = string.Empty;
        head[2] = "12_fronthair";
        return head;
    }
}
