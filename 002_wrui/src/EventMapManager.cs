/*
 * Picks which collectible or projectile type an event map spawns next, by weighted random draw
 * over weights set in the Inspector for each game mode and spawn source. Start turns each weight
 * group into an eleven-slot array, and the getters pass the matching array to GetIndexInArray. The
 * drawn index is cast straight to SHOOT_TYPE. Some getters reject and redraw certain results:
 * fireball on request, time pickups once the block time has passed, or hearts in soul mode. The
 * arrays exist only after Start, and isBlockTime counts from the last Init call.
 */
using UnityEngine;

public class EventMapManager : MonoBehaviour
{
    #region class setting

    /// <summary>
    /// One integer weight per spawnable type; a type's chance is its weight divided by the sum of
    /// all eleven, so a weight of 0 disables that type.
    /// </summary>
    [System.Serializable]
    public class CreateObjectChance
    {
        public int bronzeStar;
        public int silverStar;
        public int goldStar;
        public int evtCoin;
        public int fireball;
        public int time5;
        public int time10;
        public int coinBall;
        public int starBall;
        public int heart5;
        public int heart10;
    }

    [Header("------------ 퐁쿠 - 발사 오브젝트(구름, 대포)")]
    public CreateObjectChance pongkuObjChance;

    [Header("------------ 퐁쿠 - 파이어볼(맵)")]
    public CreateObjectChance pongkuFireballChance;

    [Header("------------ 보스 - 바닥 오브젝트 확률")]
    public CreateObjectChance bossObjChance;

    [Header("------------ 보스 - 발사 오브젝트 확률(구름, 대포, 미스터리)")]
    public CreateObjectChance bossShootObjChance;

    [Header("------------ 보스 - 하트지팡이(직선,바닥)")]
    public CreateObjectChance bossSpearShootObjChance;

    [Header("------------ 보스 - 하트지팡이(3갈래)")]
    public CreateObjectChance bossSpearShootObjChance2;

    // 소울모드
    [Header("------------ 소울 모드 투사체")]
    public CreateObjectChance soulShootObjChance;

    /// <summary>
    /// Built in Start from the groups above, in the field order bronzeStar through heart10.
    /// </summary>
    private int[] pongkuObjChanceArr;
    private int[] pongkuFireballChanceArr;
    private int[] bossObjChanceArr;
    private int[] bossShootObjChanceArr;
    private int[] bossSpearShootObjChanceArr;
    private int[] bossSpearShootObjChanceArr2;
    private int[] soulShootObjChanceArr;

    /// <summary>
    /// Must equal the number of weight fields and the number of cases in SetChance.
    /// </summary>
    private const int SHOOT_TYPE_LENGTH = 11;
    #endregion

    private static EventMapManager instance;

    /// <summary>
    /// Time.time recorded by Init, used as the start of the block-time window.
    /// </summary>
    private Xfloat gameTime;

    /// <summary>
    /// Scratch slot overwritten by every getter; it holds only the latest draw.
    /// </summary>
    private int shootType;

    public static EventMapManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// True once more than 90 seconds of Time.time have passed since Init. Example: Init at 10 s
    /// gives true from just after 100 s.
    /// </summary>
    public bool isBlockTime
    {
        get
        {
            return (Time.time - (float)gameTime) > 90;
        }
    }

    /// <summary>
    /// Registers the singleton that GetInstance returns; it is null until this runs.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    public void Init()
    {
        gameTime = (Xfloat)Time.time;
    }

    void Start()
    {
        pongkuObjChanceArr = SetChance(pongkuObjChance);
        pongkuFireballChanceArr = SetChance(pongkuFireballChance);
        bossObjChanceArr = SetChance(bossObjChance);
        bossShootObjChanceArr = SetChance(bossShootObjChance);
        bossSpearShootObjChanceArr = SetChance(bossSpearShootObjChance);
        bossSpearShootObjChanceArr2 = SetChance(bossSpearShootObjChance2);
        soulShootObjChanceArr = SetChance(soulShootObjChance);
    }

    private int[] SetChance(CreateObjectChance coc)
    {
        // Array index i becomes the SHOOT_TYPE value (SHOOT_TYPE)i, so this order must match the
        // enum's numeric order.
        int[] returnArr = new int[SHOOT_TYPE_LENGTH];

        for (int i = 0; i < returnArr.Length; i++)
        {
            switch (i)
            {
                case 0:
                    returnArr[i] = coc.bronzeStar;
                    break;
                case 1:
                    returnArr[i] = coc.silverStar;
                    break;
                case 2:
                    returnArr[i] = coc.goldStar;
                    break;
                case 3:
                    returnArr[i] = coc.evtCoin;
                    break;
                case 4:
                    returnArr[i] = coc.fireball;
                    break;
                case 5:
                    returnArr[i] = coc.time5;
                    break;
                case 6:
                    returnArr[i] = coc.time10;
                    break;
                case 7:
                    returnArr[i] = coc.coinBall;
                    break;
                case 8:
                    returnArr[i] = coc.starBall;
                    break;
                case 9:
                    returnArr[i] = coc.heart5;
                    break;
                case 10:
                    returnArr[i] = coc.heart10;
                    break;
            }
        }
        return returnArr;
    }

    #region public function
    // Main manager
    public SHOOT_TYPE GetShootType(bool exceptFireball = false)
    {
        // Each game mode uses its own weight group; pongku and alice also drop time pickups after
        // the block time.
        switch (Main.GetInstance().gameMode)
        {
            case Main.GAME_MODE.PONGKU:
                return GetPongkuObjType(exceptFireball);
            case Main.GAME_MODE.ALICE:
                return GetBossShootObjType(exceptFireball);
            case Main.GAME_MODE.SOUL:
                return GetSoulShootObjType(exceptFireball);
        }
        // Unhandled modes log an error and fall back to FIREBALL.
        Debug.LogError("No EVT map");
        return SHOOT_TYPE.FIREBALL;
    }

    // EventMap - Cloud, Cannon
    private SHOOT_TYPE GetPongkuObjType(bool exceptFireball = false)
    {
        // Rejected draws recurse and redraw from the same weights, so at least one accepted type
        // must have positive weight.
        shootType = GetIndexInArray(pongkuObjChanceArr);

        if (exceptFireball && shootType == (int)SHOOT_TYPE.FIREBALL)
        {
            return GetPongkuObjType(exceptFireball);
        }

        // After the block time, TIME5 and TIME10 are redrawn, which spreads their weight over the
        // remaining types.
        if (isBlockTime)
        {
            if (shootType == (int)SHOOT_TYPE.TIME5 || shootType == (int)SHOOT_TYPE.TIME10)
            {
                return GetPongkuObjType(exceptFireball);
            }
        }
        
        return (SHOOT_TYPE)shootType;
    }

    // EventMap - Fireball(Map)
    public SHOOT_TYPE GetPongkuFireballType()
    {
        // Map fireball draws apply no exclusion or block-time filter.
        shootType = GetIndexInArray(pongkuFireballChanceArr);
        return (SHOOT_TYPE)shootType;
    }

    // EventMap - BossLevel(Ground)
    public SHOOT_TYPE GetBossGroundObjType()
    {
        // Same time-pickup rejection as the pongku draw, but with no fireball option.
        shootType = GetIndexInArray(bossObjChanceArr);

        if (isBlockTime)
        {
            if (shootType == (int)SHOOT_TYPE.TIME5 || shootType == (int)SHOOT_TYPE.TIME10)
            {
                return GetBossGroundObjType();
            }
        }
        return (SHOOT_TYPE)shootType;
    }

    // EventMap - BossLevel(Cloud, Cannon, Mystery)
    private SHOOT_TYPE GetBossShootObjType(bool exceptFireball = false)
    {
        shootType = GetIndexInArray(bossShootObjChanceArr);

        if (exceptFireball && shootType == (int)SHOOT_TYPE.FIREBALL)
        {
            return GetBossShootObjType(exceptFireball);
        }

        if (isBlockTime)
        {
            if (shootType == (int)SHOOT_TYPE.TIME5 || shootType == (int)SHOOT_TYPE.TIME10)
            {
                return GetBossShootObjType(exceptFireball);
            }
        }

        return (SHOOT_TYPE)shootType;
    }

    // EventMap - BossLevel(Spear type 1)
    public SHOOT_TYPE GetBossSpearShootObjType()
    {
        // Spear draws take the raw weighted result with no filtering.
        shootType = GetIndexInArray(bossSpearShootObjChanceArr);

        return (SHOOT_TYPE)shootType;
    }

    // EventMap - BossLevel(Spear type 2)
    public SHOOT_TYPE GetBossSpearShootObjType2()
    {
        shootType = GetIndexInArray(bossSpearShootObjChanceArr2);

        return (SHOOT_TYPE)shootType;
    }

    // Soul Mode
    private SHOOT_TYPE GetSoulShootObjType(bool exceptFireball = false)
    {
        // Soul mode never checks block time; instead hearts are redrawn while SoulEventMapManager
        // reports isBlockHeart.
        shootType = GetIndexInArray(soulShootObjChanceArr);

        if (exceptFireball && shootType == (int)SHOOT_TYPE.FIREBALL)
        {
            return GetSoulShootObjType(exceptFireball);
        }
        else if (SoulEventMapManager.GetInstance().isBlockHeart && (shootType == (int)SHOOT_TYPE.HEART5 || shootType == (int)SHOOT_TYPE.HEART10))
        {
            return GetSoulShootObjType(exceptFireball);
        }

        return (SHOOT_TYPE)shootType;
    }
    #endregion

    /// <summary>
    /// Scratch values for GetIndexInArray, reset at the start of every call.
    /// </summary>
    int totalChance = 0;
    int randomChance = 0;
    int curChance = 0;
    /// <summary>
    /// Returns the index of the weighted pick. Example: weights [2,0,3] give a total of 5 and a
    /// roll of 0 to 4; rolls 0–1 end at index 0, and rolls 2–4 pass index 1 (running sum still 2)
    /// and end at index 2.
    /// </summary>
    public int GetIndexInArray(int[] chanceArr)
    {
        totalChance = 0;
        foreach (int i in chanceArr)
        {
            totalChance += i;
        }

        // The int overload of Random.Range excludes its upper bound, so the roll is below
        // totalChance and the strict comparison below always finds an index when the total is
        // positive.
        randomChance = Random.Range(0, totalChance);
        curChance = 0;
        for (int i = 0; i < chanceArr.Length; i++)
        {
            curChance += chanceArr[i];
            if (curChance > randomChance)
            {
                return i;
            }
        }

        // Reached when all weights are 0: the roll is 0 and no running sum exceeds it, so index 0
        // (bronzeStar) is returned.
        return 0;
    }
}
