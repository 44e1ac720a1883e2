/*
 * Remembers the last object the player's trigger entered and its tag, for PlayerController to
 * read. Entering a car-tagged object sets player health to 0. Any exit clears both fields, even if
 * another object is still inside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerTriggerCollider : MonoBehaviour
{
    public string coltag;
    public GameObject colobj;


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject != null)
        {
            colobj = col.gameObject;
            coltag = col.gameObject.tag;
            if (coltag == "car") { GameObject.Find("GameManager").GetComponent<PlayerController>().healthCurrent = 0; }
   
        }
        else
        {
            coltag = "null";
        }
    }

    void OnTriggerExit(Collider col)
    {
        colobj = null;
        coltag = "null";
    }
}
