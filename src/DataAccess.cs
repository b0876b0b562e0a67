using UnityEngine;

/// <summary>
/// The save store behind Global: every value goes through PlayerPrefs, bools as 1 or 0. A key never
/// written reads as the caller's default.
/// </summary>
public class DataAccess {

    public int DataReadInt(string _key, int _default)
    {
        return PlayerPrefs.GetInt(_key, _default);
    }

    public string DataReadString(string _key, string _default)
    {
        return PlayerPrefs.GetString(_key, _default);
    }

    public bool DataReadBool(string _key, bool _default)
    {
        if (!PlayerPrefs.HasKey(_key))
        {
            return _default;
        }
        return PlayerPrefs.GetInt(_key) != 0;
    }

    // Each write is saved at once, so it outlives a crash or a kill of the game.
    public void DataWrite(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
        PlayerPrefs.Save();
    }

    public void DataWrite(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
        PlayerPrefs.Save();
    }

    public void DataWrite(string _key, bool _value)
    {
        PlayerPrefs.SetInt(_key, _value ? 1 : 0);
        PlayerPrefs.Save();
    }
}
