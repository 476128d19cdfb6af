/*
 * Places a marker that scrolls left as main.distance grows after Init, and hides it on Disable.
 */
using UnityEngine;

public class StartGoal : FieldObject{
	private bool _isStart;
	private int _distance;
	private int _startX;
	
	public void Init(int distance){

        this.gameObject.SetActive(true);
		_isStart = true;
		_distance = distance;
		_startX = 300;
        y = 133.0f;
    }
	
	void Update(){
		if(_isStart){
			// For example, _distance 100 and main.distance 500 give x = 300 - 400 = -100.
			x = _startX - ((float)main.distance-_distance);
			if(x<-1500){
				x = 1500;
				_isStart = false;
			}			
		}
		RenderPosition();
	}
	
	public void Finish(){
    }
	public void Disable(){
		_isStart = false;
        this.gameObject.SetActive(false);
	}
	
}
