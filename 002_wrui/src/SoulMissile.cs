/*
 * Moves a missile to the right with a particle trail. Init places it and registers it with
 * SoulEventMapManager. MoveAndUpdate advances it until it leaves the -200 to 1500 range, then
 * removes it from both managers. Die unregisters it and stops the trail.
 */
using UnityEngine;

public class SoulMissile : FieldObject{
	private float _startX;
	private float _startDistance;
	private bool isDie;
    public bool isDead
    {
        get { return isDie; }
    }
    public ParticleSystem soulParticle;
	
	public void Init(float startX_p , float startY_p){
		isDie = false;
		isAir.Set (false);
		SetBodyIndex (0);
		x = startX_p;
		y = startY_p;
		// Rightward speed, scaled by the frame step in MoveAndUpdate.
		dx = 1000.0f;
        SoulEventMapManager.GetInstance().AddMissile(this);
        soulParticle.gameObject.SetActive(true);
        soulParticle.Play();
    }
	
	public void MoveAndUpdate(float nowDistance_p , FieldSoulMissileManager fieldObjectManager)
	{
		if (isDie == false){
			x += dx*Main.globalSmoothDeltaTime;
			if (x<-200.0f || x>1500.0f)
            { // 벽 밖에 있으면 사라짐
                SoulEventMapManager.GetInstance().RemoveMissile(this);
                fieldObjectManager.RemoveNowSearchingObject();
			}
		}
	}
	public void Die(){
        // While throughMonster is set, hits leave the missile alive and flying.
        if (SoulEventMapManager.GetInstance().throughMonster == true)
            return;
		isDie = true;
        SoulEventMapManager.GetInstance().RemoveMissile(this);
        soulParticle.gameObject.SetActive(false);
        soulParticle.Stop();
    }
}
