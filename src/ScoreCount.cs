/*
 * Tallies followers, violence, road blocks and elapsed time. Once Over is set it runs the ending.
 * With ten or more road blocks it steps the camera speed down before stopping it. Otherwise it
 * writes the final numbers to the ScoreDisplay and disables itself.
 */
using UnityEngine;

public class ScoreCount : MonoBehaviour {

	public float totalScore;
	public int violence;
	public int followers;
	public float distance;
	public float roadBlock;
	private float timeStart;
	private float timeEnd;
	public float totalTime;
	public CameraController cameraController;
	public ScoreDisplay scoreDisplay;
	public bool Over;
	private float upTimer;
	private float upAcceleration = 0.5f;

	// Use this for initialization
	void Start () {
		// In this chained assignment the int zero flows through followers and violence into the
		// float fields.
		totalScore = distance = violence = followers = 0;
		timeStart = Time.time;
		Over = false;
		if(!cameraController){
			cameraController = Camera.main.GetComponent<CameraController>();
		}
	}
	
	// Update is called once per frame
	void Update () {
            if(Over)
            {
                // Ten or more road blocks slow the camera by 5 every 0.5 s, and stop it 3 s after
                // the game over.
                if(roadBlock >= 10f)
                {
                    if(Time.time > upTimer)
                    {
                        upTimer = Time.time + upAcceleration;
                        cameraController.speed -= 5f;
                        // This fires once Time.time reaches about timeEnd + 2.5, after roughly six
                        // slowdowns. Setting roadBlock to -1 sends the next frame to the display
                        // branch.
                        if(upTimer >= timeEnd + 3f)
                        {
                            roadBlock = -1f;
                            cameraController.speed = 0f;
                        }
                    }
                }
                else
                {
                    // The score is written once; the count then stops.
                    scoreDisplay.displayScore(followers, violence, totalTime);
                    enabled = false;
                }
            }
	}

    public void addRoadBlock()
    {
        roadBlock++;
    }

    public void addFollower()
    {
        followers++;
    }

    public void removeFollower()
    {
        followers--;

    }

	public void addViolence(int level){
		violence+= level;
	}

	
	float updateTime () {
		timeEnd = Time.time;
		totalTime = timeEnd - timeStart;
		return totalTime;
	}
	
	float updateScore(){
		updateTime();
		// Each call adds more as time grows: at 30 s with 6 followers it adds 30/10 * 6/3 = 6.
		totalScore += (totalTime/10) * followers/3;
		return totalScore;
	}

	void gameOver() {
		timeEnd = Time.time;
		updateTime();
		// Each violence point is worth 100 score points.
		totalScore += violence * 100;  
                Over = true;
	}
}
