/*
 * Loads the equipment option table from CSV/mst_EquipOption once, in the first instance's Awake,
 * and serves it through the static Instance; later instances destroy themselves. GetEquip collects
 * every option whose EquipId matches the id asked for.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipOptionManager : MonoBehaviour
{
    private static EquipOptionManager instance = null;
    public static EquipOptionManager Instance
    {
        get { return instance; }
        set { }
    }
    EquipOption[] options;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            LoadCsv();
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }
    void LoadCsv()
    {
        TextAsset asset = Resources.Load("CSV/mst_EquipOption") as TextAsset;
        string[] data = asset.text.Split('\n');
        // The header line is skipped, so the array holds one entry fewer than the file has lines.
        options = new EquipOption[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(',');
            options[i - 1] = new EquipOption(row);
        }
    }
    public List<EquipOption> GetEquip(int equipId)
    {
        // Each call builds a new list in file order. The list is empty, not null, when no option
        // matches.
        List<EquipOption> lst = new List<EquipOption>();
        for (int i = 0; i < options.Length; i++)
        {
            if (options[i].EquipId == equipId)
            {
                lst.Add(options[i]);
            }
        }
        return lst;
    }
}
