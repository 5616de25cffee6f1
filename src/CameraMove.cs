using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public float moveSpeed;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Axis input is scaled by frame time, so speed is moveSpeed units per second at full
        // input.
        var horizontalSpeed = Input.GetAxis("Horizontal")*Time.deltaTime*moveSpeed;
        var verticalSpeed = Input.GetAxis("Vertical")*Time.deltaTime*moveSpeed;
        
        transform.Translate(horizontalSpeed, verticalSpeed, 0);
    }
}
