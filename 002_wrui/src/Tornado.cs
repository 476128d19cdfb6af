/*
 * Drives a tornado hazard. Init resets its transform and state, and for the "tornado" type starts
 * its sound, particles and a leftward drift. The manager then calls MoveAndUpdate each frame to
 * place it against the run distance and to resolve contact with the player. Contact either
 * destroys the tornado through Die, which scores it, or starts the player's tornado death once.
 * Passing x = -200 hands removal to the manager.
 */
using UnityEngine;

public class Tornado : FieldObject
{
    private Xint _monsterScore = 100;
    private float _startX;
    private float _startDistance;
    private bool isDie;
    /// <summary>
    /// Set once the tornado has started the player's death, so later frames skip its collision
    /// checks.
    /// </summary>
    private bool isChecked;
    private float playerLastY;

    public void Init(float startX_p, float startDistance_p, string type_p)
    {
        type = type_p;
        z = 700.0f;  // 회오리는 앞에 보여야 한다.
        transform.localEulerAngles = Vector3.zero;
        scaleX = 1.0f;
        scaleY = 1.0f;
        RenderScale(1.0f);
        _startX = startX_p;
        _startDistance = startDistance_p;
        isDie = false;
        isChecked = false;
        SetBodyIndex(0);
        isAir.Set(false);
        switch(type)
        {
            case "tornado":
                SoundManager.GetInstance().tornado.PlaySound();

                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                    particle.Play();
                }

                // This drift is added to _startDistance in MoveAndUpdate; a negative value pulls x
                // lower, so the tornado closes on the player faster than scrolling alone.
                dx = -300.0f;
                _monsterScore = 100;
                break;
            default:
                break;
        }
    }

    public void InitScore(int score_p)
    {
        _monsterScore = score_p;
    }
    
    public void MoveAndUpdate(float nowDistance_p, FieldTornadoManager fieldObjectManager)
    {
        // 계속 움직이는 오브젝트 (회오리)는 스스로 이동 시켜준다.
        if (type == "tornado" && dx != 0.0f)
            _startDistance += dx * Main.globalSmoothDeltaTime;

        // For example, _startX 1000, _startDistance 400 and nowDistance 700 give x = 1000 - 300 =
        // 700.
        x = _startX - (nowDistance_p - _startDistance);

        if (x < -200.0f)
        { // 벽 밖에 있으면 사라짐
            fieldObjectManager.RemoveNowSearchingObject();
        }
        else if (main.player.isDied == false && isDie == false && isChecked == false)
        {	// die 아니면 진행
            if (main.player.isDash && x < main.player.x)
            {   // 대쉬에 죽는다.
                Die();
            }
            else if (main.isAllKilling == true)
            { // 무적 상태면 죽는다.
                Die();
            }
            else
            {	// 슬라임과 충돌 체크
                // A big player is tested with body index 1; index 0 is restored after the test.
                if (main.player.isBig == true)
                    main.player.SetBodyIndex(1);

                if (HitTest(main.player))
                {
                    if (!main.player.CanDie())
                    {
                        Die(); //무적상태는 맞지만 무적으로 처리해 준다.
                    }
                    else if (main.itemStatusManager.isSprintOn == true)
                    {
                        Die();
                    }
                    else if (main.itemStatusManager.isRocketOn == true)
                    {
                        Die();
                    }
                    else if (main.itemStatusManager.isGhostOn == false)
                    {
                        // Ignore charges absorb hits: with max 2 and cur 1, one more hit is
                        // absorbed, and the hit after that kills the player.
                        if (main.player.maxIgnoreTornadoCount > 0 && main.player.maxIgnoreTornadoCount > main.player.curIgnoreTornadoCount)
                        {
                            ++main.player.curIgnoreTornadoCount;
                            UIManager.GetInstance().UpdateBuffIcons(BUFF_TYPE.IGNORE_TORNADO);

                            Die();
                        }
                        else
                        {
                            isChecked = true;
                            main.player.TornadoDieStart();
                        }
                    }
                }
                
                main.player.SetBodyIndex(0);
            }
        }
        playerLastY = main.player.body_center_y;
    }
    /// <summary>
    /// Setting isDie stops further collision in MoveAndUpdate; the score is placed at the tornado's
    /// body center.
    /// </summary>
    public void Die(){
        isDie = true;
        if (particle != null)
        {
            if (particle.isPlaying)
            {
                particle.Stop();
                particle.gameObject.SetActive(false);
            }
        }

        // The pop effect shows only at performance level 3.
        if (Options.staticPerformanceLevel == 3)
            main.CreateFieldEffect("pop", x + 20.0f, y + 100.0f);

        if (main.player.isBig == true)
            SoundManager.GetInstance().pressBig.PlaySound(false);
        else
            SoundManager.GetInstance().press.PlaySound(false);

        GameData.AddScore(GameData.SCORE_TYPE.TORNADO, _monsterScore, body_center_x, body_center_y);
    }
}
