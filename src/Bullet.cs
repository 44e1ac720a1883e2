/*
 * Moves forward 100 units per second in its own space and destroys itself after 2 seconds. On
 * entering an object named Player it takes 2 health from PlayerController, flashes red, plays a
 * sound and removes itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bullet : MonoBehaviour
{
    float t = 2f;
    void Update()
    {
        t -= Time.deltaTime;
        if (t < 0) {  Destroy(gameObject); }
        transform.Translate(100 * Vector3.forward * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Player")
        {
            GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent -= 2;
            GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();
            GameObject.Find("soundWhale").GetComponent<AudioSource>().Play();

            Destroy(gameObject);
        }
    }


}
