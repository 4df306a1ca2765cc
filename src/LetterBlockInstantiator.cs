/*
 * Replaces this object's own mesh with a randomly picked letter block prefab, spawned as a child
 * at zero local offset and rotation, then removes its own MeshFilter and MeshRenderer.
 */
using UnityEngine;

public class LetterBlockInstantiator : MonoBehaviour
{
    public GameObject[] letterBlocks;

    private void Start()
    {
        GameObject curObject = Instantiate(letterBlocks[UnityEngine.Random.Range(0, letterBlocks.Length)], transform);
        curObject.transform.localPosition = Vector3.zero;
        curObject.transform.localRotation = Quaternion.identity;
        Destroy(GetComponent<MeshFilter>());
        Destroy(GetComponent<MeshRenderer>());
    }
}
