/*
 * Instantiates each prefab in gos once when this object wakes.
 */
using UnityEngine;

public class Init : MonoBehaviour {
    public GameObject[] gos;

    void Awake() {
        for(int i=0; i< gos.Length; i++) {
            Instantiate(gos[i]);
        }
    }
}
