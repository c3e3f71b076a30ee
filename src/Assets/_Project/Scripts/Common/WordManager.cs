/*
 * Loads the CSV/mst_Word text table on first use and looks texts up in it by id, or by type,
 * effect type and effect target. Each Word is one CSV row. GetText turns a null word into an empty
 * string, and GetTextHasValue fills the text's format slots with the given values.
 */
using UnityEngine;

public enum WORD_TYPE
{
    STATUS = 1
}

public class Word
{
    public Word(string[] item)
    {
        Id = int.Parse(item[0]);
        Type = int.Parse(item[1]);
        EffectType = int.Parse(item[2]);
        EffectTarget = int.Parse(item[3]);
        Text = item[4];
    }

    public int Id { get; set; }
    public int Type { get; set; }
    public int EffectType { get; set; }
    public int EffectTarget { get; set; }
    public string Text { get; set; }
}

public static class WordManager
{
    static Word[] words;

    /// <summary>
    /// The first read loads the table, and later reads reuse it.
    /// </summary>
    static Word[] Words
    {
        get
        {
            if (words == null)
            {
                LoadCsv();
            }
            return words;
        }
    }

    static void LoadCsv()
    {
        TextAsset file = Resources.Load("CSV/mst_Word") as TextAsset;
        string[] data = file.text.Split(new char[] { '\n' });
        words = new Word[data.Length - 1];
        for (int i = 1; i < data.Length; i++)
        {
            string[] row = data[i].Split(new char[] { ',' });
            words[i - 1] = new Word(row);
        }
    }

    public static Word GetWordById(int id)
    {
        for (int i = 0; i < Words.Length; i++)
        {
            if (Words[i].Id == id)
            {
                return Words[i];
            }
        }
        return null;
    }

    /// <summary>
    /// An exact target match returns at once. Otherwise the last row of the same type and effect
    /// type with target 0 is kept as a general fallback, and null comes back when neither exists.
    /// For example, asking for target 5 among rows with targets 0 and 3 returns the row with target
    /// 0.
    /// </summary>
    public static Word GetWord(int type, int effectType, int effectTarget)
    {
        Word word = null;
        for (int i = 0; i < Words.Length; i++)
        {
            Word w = Words[i];
            if (w.Type == type && w.EffectType == effectType)
            {
                if (w.EffectTarget == effectTarget)
                {
                    return w;
                }
                if (w.EffectTarget == 0)
                {
                    word = w;
                }
            }
        }
        return word;
    }

    public static string GetText(Word word)
    {
        return word == null ? string.Empty : word.Text;
    }

    public static string GetTextHasValue(Word word, params string[] values)
    {
        return string.Format(GetText(word), values);
    }
}
