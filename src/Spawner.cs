/*
 * Tags itself as a spawner. On spawnObject it instantiates prefab at its own position and rotation
 * under the GridManager and disables its collider for half a second. Update counts that timer
 * down, re-enables the collider once the timer drops below zero, then parks the timer at
 * float.MaxValue so it stays idle.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    float colliderOffTimer = float.MaxValue;

    const float TIMER_LENGTH = 0.5f;
    public GameObject prefab;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.tag = "spawner";
    }

    // Update is called once per frame
    void Update()
    {
        if ((colliderOffTimer -= Time.deltaTime) < 0) {
            gameObject.GetComponent<Collider>().enabled = true;
            colliderOffTimer = float.MaxValue;
        }
    }

    public GameObject spawnObject() {
        gameObject.GetComponent<Collider>().enabled = false;
        colliderOffTimer = TIMER_LENGTH;

        return Instantiate(prefab, gameObject.transform.position, gameObject.transform.rotation, FindObjectOfType<GridManager>().transform);
    }
}
