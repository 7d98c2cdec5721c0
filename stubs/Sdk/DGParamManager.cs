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
        string path = Path.Combine(AppContext.BaseDirectory, TableFileName);
        var tables = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, int>>>(File.ReadAllText(path));
        Dictionary<string, int> result;
        if (!tables.TryGetValue(tableKey, out result))
            result = new Dictionary<string, int>();
        Debug.Log("[param table stand-in] read " + result.Count + " parameters for " + tableKey + " from " + path);
        return result;
    }
}
