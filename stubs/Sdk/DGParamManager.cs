// Stands in for the remote parameter-table service (DGParamManager and its DGParamsType keys) that
// SDKController reads its ad flags and chances from. No server can be reached here: the table is
// the local file params.json (stubs/Sdk/params.json, copied beside the assemblies), a JSON object
// of tables keyed by app table key, each mapping a parameter name to an int. GetParam_Int answers
// the table's value, or the caller's fallback for a parameter the table lacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum DGParamsType
{
    VerifyMode,
    MiniProgram,
    ShowBanner,
    InterCount,
    Video_UnityAds,
    Video_Vungle,
    Inter_UnityAds,
    Inter_Admob,
    Inter_Vungle
}

public class DGParamManager : MonoBehaviour
{
    /// <summary>The table file, beside the assemblies.</summary>
    public const string TableFileName = "params.json";

    /// <summary>
    /// The app's table key (SDKData.ZALVINIA_KEY): the project never hands it over, so it is set
    /// here, as it would be in the service's settings.
    /// </summary>
    public string tableKey = "YOUR_PARAM_TABLE_KEY";

    Dictionary<string, int> table;

    public int GetParam_Int(DGParamsType type, int fallback)
    {
        if (table == null)
            table = ReadTable();
        int value;
        if (table.TryGetValue(type.ToString(), out value))
            return value;
        return fallback;
    }

    Dictionary<string, int> ReadTable()
    {
        var result = new Dictionary<string, int>();
        string path = Path.Combine(AppContext.BaseDirectory, TableFileName);
        if (!File.Exists(path))
        {
            Debug.LogWarning("[param table stand-in] no table file at " + path + "; every parameter takes its fallback");
            return result;
        }
        try
        {
            using (var doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement appTable;
                if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty(tableKey, out appTable)
                    || appTable.ValueKind != JsonValueKind.Object)
                {
                    Debug.LogWarning("[param table stand-in] " + path + " holds no table for key " + tableKey);
                    return result;
                }
                foreach (var entry in appTable.EnumerateObject())
                {
                    int value;
                    if (entry.Value.ValueKind == JsonValueKind.Number && entry.Value.TryGetInt32(out value))
                        result[entry.Name] = value;
                    else
                        Debug.LogWarning("[param table stand-in] parameter " + entry.Name + " is not an int");
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("[param table stand-in] cannot read " + path + ": " + e.Message);
            return new Dictionary<string, int>();
        }
        Debug.Log("[param table stand-in] read " + result.Count + " parameters for " + tableKey + " from " + path);
        return result;
    }
}
