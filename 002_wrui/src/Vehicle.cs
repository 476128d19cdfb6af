/*
 * Sets up a layered vehicle sprite made of a body, up to three deco overlays, an optional wing and
 * an optional wing deco. SetWingAndWingDeco works out which wing layers apply from the type string
 * and the deco and evolution levels, and stores the answer in isWing and isWingDeco.
 * GetLoadAssetCount and Init both read those flags afterwards. Init resets each layer's colour,
 * turns the layer objects on or off, and requests preview sprites from ResourceManager, passing
 * onCompleteLoadAsset as the callback. That callback notifies the optional caller action and
 * starts playback on every layer.
 */
using UnityEngine;

public class Vehicle : FieldObject
{
    /// <summary>
    /// Wing layer, active only when isWing is set during Init.
    /// </summary>
    public FieldObject wing;
    /// <summary>
    /// Overlay drawn on top of the wing, active only when both isWing and isWingDeco are set.
    /// </summary>
    public FieldObject decowing;

    /// <summary>
    /// Deco slots: Init activates the first decoLevel_p of them and hides the rest, while
    /// onCompleteLoadAsset plays all three.
    /// </summary>
    public FieldObject[] decos = new FieldObject[3];

    /// <summary>
    /// Both flags are overwritten on every SetWingAndWingDeco call, so they always reflect the last
    /// type and levels passed to it.
    /// </summary>
    public bool isWing;
    public bool isWingDeco;

    /// <summary>
    /// Optional caller action stored by Init and invoked with the fixed string "RIDE" every time
    /// onCompleteLoadAsset runs.
    /// </summary>
    private System.Action<string> onCompleteLoad;

    /// <summary>
    /// Adds one asset for a non-empty type, one each for the wing and the wing deco, plus
    /// decoLevel_p as passed. For example, RIDE1 with deco 3 and evolution 1 has both wing and wing
    /// deco, giving 1+1+1+3 = 6. Calling this also overwrites isWing and isWingDeco.
    /// </summary>
    public int GetLoadAssetCount( string type_p, int decoLevel_p, int evolutionLevel_p )
    {
        SetWingAndWingDeco( type_p, decoLevel_p, evolutionLevel_p );

        int assetCount = 0;

        if ( !string.IsNullOrEmpty( type_p ) )
        {
            ++assetCount;
        }

        if ( isWing )
        {
            ++assetCount;
        }

        if ( isWingDeco )
        {
            ++assetCount;
        }

        assetCount += decoLevel_p;

        return assetCount;
    }

    /// <summary>
    /// A null or unlisted type falls through to default, which means no wing.
    /// </summary>
    private void SetWingAndWingDeco( string type_p, int decoLevel_p, int evolutionLevel_p )
    {
        switch ( type_p )
        {
            // RIDE1 gets a wing at any evolution above 0, or at evolution 0 once decoLevel_p is
            // above 2; for example, deco 2 with evolution 0 gives no wing.
            case "RIDE1":
                if ( decoLevel_p > 2 && evolutionLevel_p == 0 )
                {
                    isWing = true;
                }
                else if ( evolutionLevel_p > 0 )
                {
                    isWing = true;
                }
                else
                {
                    isWing = false;
                }

                break;
            case "RIDE3":
                {
                    isWing = true;
                }
                break;
            case "RIDE2":
                {
                    isWing = false;
                }
                break;
            // RIDE4 has a wing only at evolution exactly 1.
            case "RIDE4":
                if ( evolutionLevel_p == 1 )
                {
                    isWing = true;
                }
                else
                {
                    isWing = false;
                }
                break;
            case "RIDE5":
                {
                    isWing = false;
                }
                break;
            case "RIDE6":
                {
                    isWing = true;
                }
                break;
            case "RIDE7":
                {
                    isWing = true;
                }
                break;
            case "RIDE9":
                {
                    isWing = true;
                }
                break;
            case "RIDE10":
                {
                    isWing = false;
                }
                break;
            case "RIDE11":
                {
                    isWing = true;
                }
                break;
            case "RIDE12":
                {
                    isWing = false;
                }
                break;
            case "RIDE13":
                {
                    isWing = true;
                }
                break;
            case "RIDE14":
                {
                    isWing = true;
                }
                break;
            case "RIDE15":
                {
                    isWing = true;
                }
                break;
            case "RIDE16":
                {
                    isWing = false;
                }
                break;
            case "RIDE17":
                {
                    isWing = true;
                }
                break;
            case "RIDE18":
                {
                    isWing = false;
                }
                break;
            case "RIDE19":
                {
                    isWing = false;
                }
                break;
            case "RIDE20":
                {
                    isWing = true;
                }
                break;
            case "RIDE21":
                {
                   isWing = true;
                }
                break;
            case "RIDE22":
                {
                    isWing = true;
                }
                break;
            case "RIDE23":
                {
                    isWing = false;
                }
                break;
            case "RIDE24":
                {
                    isWing = true;
                }
                break;
            case "RIDE25":
                {
                    isWing = true;
                }
                break;
            case "RIDE26":
                {
                    isWing = false;
                }
                break;
            case "RIDE27":
                {
                    isWing = false;
                }
                break;
            default:
                {
                    isWing = false;
                }
                break;
        }

        // A wing deco is only possible with a wing, and only RIDE1 and RIDE3 can have one. The
        // flag is cleared first so no earlier value carries over.
        if ( isWing )
        {
            isWingDeco = false;

            switch ( type_p )
            {
                case "RIDE1":
                    // RIDE1 needs deco exactly 3 and evolution 1.
                    if ( decoLevel_p == 3 && evolutionLevel_p == 1 )
                    {
                        isWingDeco = true;
                    }
                    break;
                case "RIDE3":
                    // RIDE3 needs deco of at least 2 and evolution 1; for example, deco 2 with
                    // evolution 1 gives both wing and wing deco.
                    if ( decoLevel_p >= 2 && evolutionLevel_p == 1 )
                    {
                        isWingDeco = true;
                    }
                    break;
            }
        }
        else
        {
            isWingDeco = false;
        }
    }

    /// <summary>
    /// Uses the vehicle from the current play setting with its stored deco and evolution levels,
    /// and passes no completion callback.
    /// </summary>
    public void Init()
    {
        PlayerInfo playerInfo = PlayerInfo.GetInstance();

        string vehicleName = playerInfo.nowPlaySetting.vehicle;

        Init( vehicleName, playerInfo.GetDecoVehicleLevel( vehicleName ), playerInfo.GetEvolutionVehicleLevel( vehicleName ) );
    }

    public void Init( string type_p, int decoLevel_p, int evolutionLevel_p, System.Action<string> completeLoad = null )
    {
        // Stored before the sprite requests that pass onCompleteLoadAsset, which reads this field.
        onCompleteLoad = completeLoad;

        // Each layer is reset to opaque white.
        colorR = 1f;
        colorG = 1f;
        colorB = 1f;
        colorA = 1f;
        RenderColor();

        SetWingAndWingDeco( type_p, decoLevel_p, evolutionLevel_p );

        // The evolution level is appended to the base name, so RIDE3 at evolution 1 becomes
        // RIDE3_1. Layer names build on it, such as RIDE3_1_deco0, RIDE3_1_wing and
        // RIDE3_1_wing_deco.
        string assetName = type_p;

        if ( evolutionLevel_p > 0 )
        {
            assetName += "_" + evolutionLevel_p;
        }

        ani.anim = ResourceManager.GetInstance().GetPreviewSprite( assetName, ani, onCompleteLoadAsset );

        for ( int i = 0 ; i < decos.Length ; ++i )
        {
            // With decoLevel_p 2, slots 0 and 1 load _deco0 and _deco1 and slot 2 is hidden; any
            // value of 3 or more shows all three slots.
            if ( i < decoLevel_p )
            {
                decos[i].gameObject.SetActive( true );
                decos[i].ani.anim = ResourceManager.GetInstance().GetPreviewSprite( string.Format( "{0}_deco{1}", assetName, i ), decos[i].ani, onCompleteLoadAsset );
                decos[i].colorR = 1f;
                decos[i].colorG = 1f;
                decos[i].colorB = 1f;
                decos[i].colorA = 1f;
                decos[i].RenderColor();
            }
            else
            {
                decos[i].gameObject.SetActive( false );
            }
        }

        // The wing deco is handled only inside the wing branch; without a wing, both layers are
        // hidden.
        if ( isWing )
        {
            wing.gameObject.SetActive( true );
            wing.ani.anim = ResourceManager.GetInstance().GetPreviewSprite( string.Format( "{0}_wing", assetName ), wing.ani, onCompleteLoadAsset );
            wing.colorR = 1f;
            wing.colorG = 1f;
            wing.colorB = 1f;
            wing.colorA = 1f;
            wing.RenderColor();

            if ( isWingDeco )
            {
                decowing.gameObject.SetActive( true );
                decowing.ani.anim = ResourceManager.GetInstance().GetPreviewSprite( string.Format( "{0}_wing_deco", assetName ), decowing.ani, onCompleteLoadAsset );
                decowing.colorR = 1f;
                decowing.colorG = 1f;
                decowing.colorB = 1f;
                decowing.colorA = 1f;
                decowing.RenderColor();
            }
            else
            {
                decowing.gameObject.SetActive( false );
            }
        }
        else
        {
            wing.gameObject.SetActive( false );
            decowing.gameObject.SetActive( false );
        }
    }

    /// <summary>
    /// Load callback shared by all layers; it ignores the loaded asset name. Each call notifies the
    /// caller once and restarts playback on every layer, including deco slots that Init hid. Only
    /// wing and decowing are null-checked here.
    /// </summary>
    public void onCompleteLoadAsset( string assetName )
    {
        if ( onCompleteLoad != null )
        {
            onCompleteLoad( "RIDE" );
        }

        decos[0].ani.Play();
        decos[1].ani.Play();
        decos[2].ani.Play();

        if ( wing != null && wing.ani != null )
        {
            wing.ani.Play();
        }

        if ( decowing != null && decowing.ani != null )
        {
            decowing.ani.Play();
        }

        ani.Play();
    }
}
