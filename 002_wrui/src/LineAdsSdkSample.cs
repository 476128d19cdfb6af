/*
 * Provides an immediate-mode GUI test screen for the ad SDK, with ten buttons in a column centred
 * on the screen. Each click calls RequestConnect with the same stored key, app id and user id. The
 * SDK call for that button runs only inside the delegate passed to RequestConnect, and its result
 * is logged from there. Start turns on the SDK's debug flag before any button can be clicked. The
 * GUILayout Begin and End calls must stay paired in mirrored order for the layout to be valid.
 */
using UnityEngine;
using System.Collections;
using System;

public class LineAdsSdkSample : MonoBehaviour
{
    /// <summary>
    /// Assigned to GUI.skin at the start of every OnGUI pass, so every button drawn in that pass
    /// uses it.
    /// </summary>
    public GUISkin skin;

    /// <summary>
    /// Passed unchanged to every RequestConnect call; the publisher id is used only by the calls
    /// made after connecting.
    /// </summary>
    string _secretKey = "YOUR_SECRET_KEY";
    string _appId = "YOUR_APP_ID";
    string _publisherId = "YOUR_PUBLISHER_ID";
    string _userId = "sampleUser";

    void Start()
    {
        LineAdsSdk.debug = true;
    }

    void OnGUI()
    {
        // OnGUI runs more than once per frame, for layout and repaint events, but GUILayout.Button
        // returns true only when it handles the click, so one click starts one connect.
        GUI.skin = skin;
        // The flexible spaces before and after the horizontal group, and on both sides of the
        // vertical group, centre the button column both vertically and horizontally.
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();

        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();

        if (GUILayout.Button("Valid Offerwall"))
        {
            Debug.Log("Valid Offerwall");
            // The offerwall check runs only when RequestConnect invokes this delegate, not during
            // OnGUI itself.
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                bool valid = LineAdsSdk.ValidOfferwall(_publisherId);
                Debug.Log("Valid Offerwall Result: " + valid);
            });
        }

        if (GUILayout.Button("Open Offerwall"))
        {
            Debug.Log("Open Offerwall");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                bool result = LineAdsSdk.OpenOfferwall(_publisherId, LineAdsSdk.Orientation.Portrait);
                Debug.Log("Open Offerwall Result: " + result);
            });
        }

        if (GUILayout.Button("Open Offerwall Landscape"))
        {
            Debug.Log("Open Offerwall Landscape");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                bool result = LineAdsSdk.OpenOfferwall(_publisherId, LineAdsSdk.Orientation.Landscape);
                Debug.Log("Open Offerwall Landscape Result: " + result);
            });
        }

		if (GUILayout.Button("Open Offerwall LandscapeLeft"))
		{
			// The LandscapeLeft and LandscapeRight buttons log the same text as the Landscape
			// button; only the orientation passed to OpenOfferwall tells them apart.
			Debug.Log("Open Offerwall Landscape");
			LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
			                          {
				bool result = LineAdsSdk.OpenOfferwall(_publisherId, LineAdsSdk.Orientation.LandscapeLeft);
				Debug.Log("Open Offerwall Landscape Result: " + result);
			});
		}
		
		if (GUILayout.Button("Open Offerwall LandscapeRight"))
		{
			Debug.Log("Open Offerwall Landscape");
			LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
			                          {
				bool result = LineAdsSdk.OpenOfferwall(_publisherId, LineAdsSdk.Orientation.LandscapeRight);
				Debug.Log("Open Offerwall Landscape Result: " + result);
			});
		}

        if (GUILayout.Button("Request Install"))
        {
            Debug.Log("Request Install");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                bool result = LineAdsSdk.RequestInstall();
                Debug.Log("Request Install Result: " + result);
            });
        }

        if (GUILayout.Button("Request Action"))
        {
            Debug.Log("Request Action");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                // The string "tutorial" is the action name passed to RequestAction.
                bool result = LineAdsSdk.RequestAction("tutorial");
                Debug.Log("Request Action Result: " + result);
            });
        }

        if (GUILayout.Button("Delete Queue"))
        {
            Debug.Log("Delete Queue");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                bool result = LineAdsSdk.DeleteQueue();
                Debug.Log("Delete Queue Result: " + result);
            });
        }

        if (GUILayout.Button("Cross Promotion"))
        {
            Debug.Log("Cross Promotion");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                // The cross promotion is built with an empty first argument and the publisher id.
                // Its three handlers are subscribed before Load is called.
                LASCrossPromotion cp = new LASCrossPromotion(string.Empty, _publisherId, LineAdsSdk.Orientation.Portrait);
                cp.OnLoadFinish += delegate(LASCrossPromotion cross)
                {
                    // Present is called only from the load-finished handler, and only when isReady
                    // is true; a failed load just logs the error.
                    if (cross.isReady)
                    {
                        cross.Present();
                    }
                };
                cp.OnLoadFail += delegate(LASCrossPromotion cross, string error)
                {
                    Debug.Log("------Error: " + error);
                };
                cp.OnDismiss += delegate(LASCrossPromotion cross)
                {
                    Debug.Log("---------Dismiss--------");
                };
                cp.Load();
            });
        }

        if (GUILayout.Button("Cross Promotion Landscape"))
        {
            Debug.Log("Cross Promotion Landscape");
            LineAdsSdk.RequestConnect(_secretKey, _appId, _userId, delegate
            {
                // This follows the same flow as the portrait cross promotion above, except that
                // the orientation is Landscape.
                LASCrossPromotion cp = new LASCrossPromotion(string.Empty, _publisherId, LineAdsSdk.Orientation.Landscape);
                cp.OnLoadFinish += delegate(LASCrossPromotion cross)
                {
                    if (cross.isReady)
                    {
                        cross.Present();
                    }
                };
                cp.OnLoadFail += delegate(LASCrossPromotion cross, string error)
                {
                    Debug.Log("------Error: " + error);
                };
                cp.OnDismiss += delegate(LASCrossPromotion cross)
                {
                    Debug.Log("---------Dismiss--------");
                };
                cp.Load();
            });
        }

        // These calls close the vertical group, the horizontal group and the area, in the reverse
        // order of the Begin calls above.
        GUILayout.EndVertical();

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }
}
