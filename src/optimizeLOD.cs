/*
 * Activates lodobj-tagged objects within dist of this transform and deactivates the rest. Only
 * iupd objects are checked per frame, in round robin with wraparound. The list is gathered once in
 * Awake, and FindGameObjectsWithTag returns only active objects, so objects inactive or created
 * after Awake are not managed.
 */
using UnityEngine;

public class optimizeLOD : MonoBehaviour
{
    public float dist;
    public int iupd;
    public bool on;

    int x = 0;
    int a;
    int b;
    int c;
    GameObject[] group1;
    GameObject[] group2;
    GameObject[] group3;
    void Awake()
    {
        group1 = GameObject.FindGameObjectsWithTag("lodobj");
    }
    void Update()
    {
        if (on == true && group1.Length > 0)
        {
            for (int i = 0; i < iupd; i++)
            {
                x++;
                if (x >= group1.Length)
                {
                    x = 0;
                }
                if (Vector3.Distance(group1[x].transform.position, transform.position) < dist)
                {
                    group1[x].SetActive(true);
                }
                else
                {
                    group1[x].SetActive(false);
                }
            }
        }
    }
}
