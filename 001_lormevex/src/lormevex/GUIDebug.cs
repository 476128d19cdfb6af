/*
 * Static logging hooks shaped like Unity's Debug methods, each taking any object.
 */
using UnityEngine;

namespace lormevex
{
class GUIDebug : MonoBehaviour {
	
	public static string msg = "===log===\n";
	
	public static void Log(object obj){
	}
	public static void LogError(object obj){
	}
	
	public static void LogWarning(object obj){
	}
}
}
