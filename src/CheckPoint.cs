using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
        {
            // The LastCP checkpoint is never destroyed. Destroy is deferred to the end of the
            // frame, so the touched checkpoint still counts as child 0 when GameManager checks.
            if (gameObject.tag != "LastCP")
            {
                Destroy(gameObject);
            }
            GameObject.Find("GameManager").GetComponent<GameManager>().ActivateNextCheckpoint();
        }
    }
}
