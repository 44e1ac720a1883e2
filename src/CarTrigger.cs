/*
 * Hides the carm renderers on Awake. Once a playercat-tagged collider enters, every later trigger
 * entry by any collider moves car one unit along its own forward axis.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour {
    public GameObject car;
    public GameObject[] carm;
    private bool act;

    void Awake() {
        for (int i = 0; i < carm.Length; i++) {
            carm[i].GetComponent<Renderer>().enabled = false;
        }
    }


    void OnTriggerEnter(Collider col) {
       if (act == false && col.gameObject.tag == "playercat") { act = true; }
       if (act == true) { car.transform.Translate(Vector3.forward); }
    }



}
