/*
 * Waits 6 seconds, slides the object up 230 units per second, and destroys it at 10 seconds.
 */
using UnityEngine;

public class TutorSc : MonoBehaviour
{
    float t;
    void Update()
    {
        t += Time.deltaTime;

        if(t > 6)
        {
            transform.localPosition += new Vector3(0,230*Time.deltaTime,0);
        }

        if (t > 10)
        {
            Destroy(gameObject);
        }
    }
}
