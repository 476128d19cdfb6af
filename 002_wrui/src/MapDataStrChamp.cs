using System.Collections.Generic;
using UnityEngine;

public partial class MapDataStrChamp : MonoBehaviour {
    private static MapDataStrChamp _instance;
    public List<string> mapDataList;
    public MapDataStrChamp() {
    }
    /// <summary>
    /// Returns null until _instance is assigned; nothing shown assigns it.
    /// </summary>
    public static MapDataStrChamp GetInstance() {
        return _instance;
    }
}
