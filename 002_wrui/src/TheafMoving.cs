/*
 * Gives an animated object handlers to stop its legacy animation, dismiss the loading screen, and
 * restore normal time scale on resume.
 */
using UnityEngine;

public class TheafMoving : MonoBehaviour
{
    public void StopComing()
    {
        animation.Stop();
    }
    
    public void EndLoading()
    {
        LoadingCameraManager.GetInstance().RemoveLoadingScreen();
    }

    void OnApplicationPause( bool paused )
    {
        if ( gameObject.activeInHierarchy && transform.parent.name.Equals( "LoadingCamera" ) && !paused )
        {
            Time.timeScale = 1f;
        }
    }
}
