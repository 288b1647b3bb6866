/*
 * Each frame turns the object to face along the camera's horizontal forward direction, yaw only.
 */
using UnityEngine;

public class Billboard : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
        Vector3 pos = Camera.main.transform.forward;
        pos.y = 0;
        transform.rotation = Quaternion.LookRotation(pos);

    }
}
