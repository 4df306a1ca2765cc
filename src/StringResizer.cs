/*
 * Stretches the string object each frame to span the two end points. It is centered at their
 * midpoint, its local x axis points from endPoint0 to endPoint1, and its x scale is the distance
 * times 58.
 */
using UnityEngine;

public class StringResizer : MonoBehaviour
{
    public GameObject yoyoString;
    public Transform endPoint0;
    public Transform endPoint1;
    // Update is called once per frame
    void Update()
    {
        yoyoString.transform.localScale = new Vector3((endPoint1.position - endPoint0.position).magnitude*58, yoyoString.transform.localScale.y, yoyoString.transform.localScale.z);
        yoyoString.transform.position = endPoint0.position + (endPoint1.position - endPoint0.position) / 2;
        yoyoString.transform.right = (endPoint1.position - endPoint0.position).normalized;
    }
}
