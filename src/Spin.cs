using UnityEngine;

public class Spin : MonoBehaviour
{
    public float speed = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // speed is in degrees per second about the local y axis.
        transform.Rotate(new Vector3(0, speed*Time.deltaTime, 0));
    }
}
