using UnityEngine;

using JsonFx.Json;
using XDR;


public class CALDADORUnityBehavior : MonoBehaviour 
{
  public static readonly string gGameObjectName = "CALDADOR";

  void Start () {
  }

  /// <summary>
  /// Survives scene loads; repeated initialize calls keep the first native link.
  /// </summary>
  void Awake()
  {
    // Unity object is destroyed, when scene move.
    // Over above code, CALDADOR object don't be destroyed,
    DontDestroyOnLoad( gameObject );

    // Initialize
    CALDADOR.CALDADORPluginController.Instance.initialize();
  }

  

}
