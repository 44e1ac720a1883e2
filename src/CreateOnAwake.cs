/*
 * Pins the RectTransform to its parent's origin every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreateOnAwake : MonoBehaviour
{

    void Update()
    {
        GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
}
