/*
 * A defender whose attack releases the yo-yo rigidbody under gravity with a torque about the
 * tower's forward axis. After cooldown seconds a coroutine makes it kinematic again and snaps it
 * back to the pose recorded at placement. The extended flag blocks new attacks until that return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class YoYoTower : DefendingUnit
{
    public GameObject YoYoObject;
    public float cooldown = 15;
    public MeshCollider cylinderCollider;
    Rigidbody rb;
    Vector3 defaultPos;
    Quaternion defaultRot;

    bool extended;

    public override void Start()
    {
        base.Start();
        rb = YoYoObject.GetComponent<Rigidbody>();
        // Raises Unity's angular velocity cap so the applied torque can spin the yo-yo fast.
        rb.maxAngularVelocity = 100000;
    }

    /// <summary>
    /// Empty override, so the base Update does not run for this tower.
    /// </summary>
    public override void Update()
    {
        
    }

    public override void Attack()
    {
        if (extended)
        {
            return;
        }
        extended = true;

        StartCoroutine(Return());

        rb.useGravity = true;
        rb.isKinematic = false;
        rb.AddTorque(transform.forward*150);
        if (attackSound != null)
        {
            attackSound.Play();
        }
    }

    public IEnumerator Return()
    {
        yield return new WaitForSeconds(cooldown);
        extended = false;
        rb.useGravity = false;
        rb.isKinematic = true;
        YoYoObject.transform.position = defaultPos;
        YoYoObject.transform.rotation = defaultRot;
    }

    public override bool PlaceDefender()
    {
        gameObject.GetComponent<Collider>().enabled = false;
        cylinderCollider.enabled = true;
        if (base.PlaceDefender())
        {
            defaultPos = YoYoObject.transform.position;
            defaultRot = YoYoObject.transform.rotation;
            return true;
        }
        return false;
    }
}
