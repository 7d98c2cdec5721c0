/*
 * Arrays kept in PlayerPrefs, each stored as one string under its key. A key never saved gives an
 * array of the default size filled with the default value.
 */
using System.Text.Json;
using UnityEngine;

public class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        return GetArray(key, defaultValue, defaultSize);
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, JsonSerializer.Serialize(intArray));
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        return GetArray(key, defaultValue, defaultSize);
    }

    public static void SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
    }

    static T[] GetArray<T>(string key, T defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key));
        }
        T[] array = new T[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            array[i] = defaultValue;
        }
        return array;
    }
}
