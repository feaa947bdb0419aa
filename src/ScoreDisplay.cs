/*
 * Writes the final follower, violence and time figures into three text meshes, looking each one up
 * by object name when its field is unassigned.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

public TextMesh rebelsText;
public TextMesh violenceText;
public TextMesh timeText;
public ScoreCount scoreCount;

	// Use this for initialization
	void Start () {
            if(!rebelsText){
                rebelsText = GameObject.Find("RebelsText").GetComponent<TextMesh>();
            }
            if(!violenceText){
                violenceText = GameObject.Find("ViolenceText").GetComponent<TextMesh>();
            }
            if(!timeText){
                timeText = GameObject.Find("TimeText").GetComponent<TextMesh>();
            }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void displayScore(int followers, int violence, float time)
    {
        // Numbers are inserted at fixed character indexes (8, 10 and 6), so each text must already
        // be at least that long. A second call inserts again rather than replacing.
        rebelsText.text = rebelsText.text.Insert(8, followers.ToString());
        violenceText.text = violenceText.text.Insert(10, violence.ToString());
        timeText.text = timeText.text.Insert(6, time.ToString());

        // Each call adds another 75 degrees about x.
        rebelsText.transform.Rotate(new Vector3(75,0,0));
        violenceText.transform.Rotate(new Vector3(75,0,0));
        timeText.transform.Rotate(new Vector3(75,0,0));
    }
}
