/*
 * Lazily creates one shared controller under a lock and, on first access, binds it to an Android
 * Java class and to the object held in that class's static "__instance__" field.
 */
namespace CALDADOR
{
  using UnityEngine;

  // Singleton
  public sealed class CALDADORPluginController 
  {
    private CALDADORPluginController() {}

    private static CALDADORPluginController instance = null;
    private static readonly object padlock = new object();

    public static CALDADORPluginController Instance
    {
      get
      {
        // The lock makes the null check and the creation one step, so concurrent first calls
        // cannot build two instances.
        lock (padlock)
        {
          if ( null == instance ) 
          {
            instance = new CALDADORPluginController();
            instance.initialize();
          }
          return instance;
        }
      }
    }

    public AndroidJavaClass mPlayer = null; // AndroidJavaClass for Unity app.        CALDADORActivityLoader
    public AndroidJavaObject mCurrentActivity = null; // AndroidJavaObject for Android app.

    public void initialize_native()
    {
      // Binding runs only while both handles are null, so repeated calls keep the first handles.
      if ( null == this.mPlayer && null == this.mCurrentActivity )
      {
        this.mPlayer = new AndroidJavaClass( "jp.renlaren.line.freecoin.sdk.unity.CALDADORActivityLoader" );
        this.mCurrentActivity = this.mPlayer.GetStatic<AndroidJavaObject>( "__instance__" );
      }
    }

    public void initialize()
    {
      this.initialize_native();
    }

  } // class
} // namespace
