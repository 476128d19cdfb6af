/*
 * Exposes a string list through a static reference set when the component awakens.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class MapDataStrChamp : MonoBehaviour {
    private static MapDataStrChamp _instance;
    public List<string> mapDataList;
    public MapDataStrChamp() {
    }
    void Awake() {
        // Each later Awake overwrites this, and GetInstance returns null until one runs.
        _instance = this;
    }
    public static MapDataStrChamp GetInstance() {
        return _instance;
    }
}
