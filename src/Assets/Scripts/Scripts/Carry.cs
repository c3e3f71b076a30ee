/*
 * Turns raw numbers into short display strings with a unit label, and fills `ConvertText`
 * templates with an effect value. On `Awake`, the first instance keeps itself across scenes and
 * reads the `mst_Carry` CSV into the static `num` and `lb` tables. The static conversion methods
 * read those tables, so they only give labelled output after that load has run. `Convert` and
 * `Convert1` find the label in two passes: a coarse scan in steps of ten, then a fine scan within
 * the chosen band of eleven entries.
 */
using UnityEngine;
using Spine;
using System.Globalization;

public class Carry : MonoBehaviour
{
    /// <summary>
    /// Thresholds, paired by index with the labels in `lb`. The conversion methods pick the highest
    /// index whose threshold `x` reaches, so they give the largest fitting label when the values
    /// rise with index.
    /// </summary>
    static double[] num = new double[100];
    static string[] lb = new string[100];
    static Carry instance = null;
    public static Carry Instance
    {
        get
        {
            return instance;
        }
        set
        {

        }
    }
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
            // Only this component is removed here; the duplicate's game object stays in the scene.
            DestroyImmediate(this);
        }

    }
    void LoadCsv()
    {
        TextAsset asset = Resources.Load("CSV/mst_Carry") as TextAsset;
        string[] data = asset.text.Split('\n');

        string[] arr;
        // Row 0 is skipped as the header, so CSV row `i` is stored at index `i - 1`.
        for (int i = 1; i < data.Length; i++)
        {
            arr = data[i].Split(',');
            // The invariant culture makes `.` the decimal point whatever the device's locale is.
            num[i - 1] = double.Parse(arr[0], CultureInfo.InvariantCulture);
            lb[i - 1] = arr[1];         
        }
    }
    // Use this for initialization
    void Start()
    {

    }
    public static string ConvetEf(int effType, int effTarget, float value)
    {
        EffectData data = EffectManager.Instance.GetEffectData(effType, effTarget);
        string x = data.ConvertText;
        string sValue = value.ToString();
        // A template with `%` gets the value scaled to percent with at most two decimals. For
        // example, 0.125 becomes "12.5", which then replaces `[n]`.
        if (x.Contains("%"))
        {
            value *= 100;
            sValue = string.Format("{0:0.##}", value);
        }       
        string s = x.Replace("[n]", sValue);
        return s;
    }   
    public static string Convert(double x)
    {
        int lv = 0;
        // Coarse pass over indices 89, 79, ... 9. If no threshold is reached, `lv` stays 0.
        for (int i = 89; i >=0; i -= 10)
        {
            if (x >= num[i])
            {
                lv = i;
                break;
            }
        }
        // Fine pass from `lv + 10` down to `lv`. For example, if `num[i]` is 1000 and x is 2500,
        // the result is "2.5" followed by `lb[i]`.
        for (int i = lv+10; i >= lv; i--)
        {
            if (x >= num[i])
            {
                double _value = x / num[i];
                return string.Format("{0:0.##}{1}", _value, lb[i]);
            }
        }
        return System.Math.Round(x,2).ToString();
    }
    public static string ConvertToPercent(double x)
    {
        x *= 100;
        return string.Format("{0}%",Convert(x));
    }
    public static MyString Convert1(double x)
    {
        int lv = 0;
        MyString myString;
        for (int i = 89; i >= 0; i -= 10)
        {
            if (x >= num[i])
            {
                lv = i;
                break;
            }
        }
        for (int i = lv + 10; i >= lv; i--)
        {
            if (x >= num[i])
            {
                double _value = x / num[i];
                _value = System.Math.Round(_value, 2);
                // A quotient that rounds up to 1000 is shown as 1 with the next label, instead of
                // as "1000" with the current one.
                if (_value >= 1000)
                {
                    _value = 1;
                    i++;
                }
                myString.s1 = string.Format("{0:0.##}", _value);
                myString.s2 = lb[i];
                return myString;
            }
        }
        myString.s1 = System.Math.Round(x, 2).ToString();
        myString.s2 = string.Empty;
        return myString;
    }

}
