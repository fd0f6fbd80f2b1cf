using UnityEngine;
public class StadiumManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Debug.Log("**** ** Start StadiumManager");
    }

    // Update is called once per frame
    void Update()
    {
        // Time stays paused every frame while enabled. The rotation ignores deltaTime, so it still
        // turns 0.2 degrees each frame.
        Time.timeScale = 0;
        transform.Rotate(new Vector3(0, 0.2f, 0));
    }

    void OnEnable()
    {
        Debug.Log("**** ** OnEnable StadiumManager");
    }

    void OnDisable()
    {
        Debug.Log("**** ** OnDisable StadiumManager");

        // JUST FOR SAFETY
        if ( Time.timeScale == 0 )
        {
            // Resumes normal time when the view is disabled.
            Time.timeScale = 1;
            Debug.Log("**** ** OnDisable innnnnnnnn");
        }
    }
}
