/*
 * VR hand that grabs, carries and releases objects with its controller's hand trigger. Pressing
 * the trigger inside a "spawner" trigger grabs the newly spawned object instead. Grabbing attaches
 * a CopyTransform that follows this hand with the offset taken at grab time. Each frame, a held
 * wall or defender refreshes its placement ghost with its collider off; releasing tries to place
 * it, destroys it if placement fails, and removes the CopyTransform. otherHand must be set, since
 * grabs check it so that both hands never hold the same object.
 */
using UnityEngine;

public class Hand : MonoBehaviour
{
    public OVRInput.Controller thisController;
    Transform lastTouched;
    /// <summary>
    /// The CopyTransform added when grabbing; a non-null value means this hand holds something, and
    /// destroying it detaches the object from the hand.
    /// </summary>
    unityutilities.CopyTransform lastGrabbed;
    public unityutilities.Movement m;

    public Hand otherHand;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (lastGrabbed != null)
        {
            Grabbing();
        }

        // Release runs after Grabbing in the same frame, so the ghost reflects the final pose
        // before placement is tried.
        if (OVRInput.GetUp(OVRInput.Button.PrimaryHandTrigger, thisController) 
            && lastGrabbed != null) { Release(); }
    }

    void Grabbing()
    {
        Wall w = lastGrabbed.GetComponent<Wall>();
        if (w != null)
        {
            w.UpdateGhost();
            
            // With its collider disabled, the carried object no longer collides or fires trigger
            // events while it moves.
            if (w.GetComponent<Collider>().enabled)
            {
                w.GetComponent<Collider>().enabled = false;
            }
            
           
        }
        
        DefendingUnit d = lastGrabbed.GetComponent<DefendingUnit>();
        if(d != null)
        {
            d.UpdateGhost();
            if (d.GetComponent<Collider>() != null && d.GetComponent<Collider>().enabled)
            {
                d.GetComponent<Collider>().enabled = false;
            }
        }
    }

    void Release()
    {
       
        
        Wall w = lastGrabbed.GetComponent<Wall>();
        if (w != null)
        {
            if (!w.PlaceWall())
            {
                Destroy(lastGrabbed.gameObject);
            }

        }

        DefendingUnit d = lastGrabbed.GetComponent<DefendingUnit>();
        if(d != null)
        {
            if (!d.PlaceDefender())
            {
                Destroy(lastGrabbed.gameObject);
            }
        }
        
        // Only the CopyTransform component is removed here; a placed object stays where placement
        // moved it.
        Destroy(lastGrabbed);
        lastGrabbed = null; 

    }

    private void OnTriggerStay(Collider other)
    {
        lastTouched = other.transform;
        
        if (other.CompareTag("spawner"))
        {
            if (OVRInput.GetDown(OVRInput.Button.PrimaryHandTrigger, thisController))
            {
                Spawner spawner = other.GetComponent<Spawner>();
                if (spawner != null)
                {
                    GameObject spawn = spawner.spawnObject();
                    if (spawn != null)
                    {
                        // Points the rest of this method at the spawned object, so it is grabbed
                        // on the same press if it is tagged "grabbable".
                        other = spawn.GetComponent<Collider>();
                    }
                }
            }
        }
        if (other.CompareTag("grabbable"))
        {

            if (OVRInput.GetDown(OVRInput.Button.PrimaryHandTrigger, thisController))
            {
                // A press on the object the other hand already holds is ignored.
                if (otherHand.lastGrabbed != null && otherHand.lastGrabbed.gameObject.GetInstanceID() == other.gameObject.GetInstanceID())
                {
                    return;
                }
                // A previous follower is removed without the placement attempt that Release makes.
                if (lastGrabbed != null)
                {
                    Destroy(lastGrabbed);
                }

                lastGrabbed = other.gameObject.AddComponent<unityutilities.CopyTransform>();
                // The object's position in this hand's space and the rotation between object and
                // hand are captured here and become the follow offsets.
                Vector3 pos = transform.InverseTransformPoint(lastGrabbed.transform.position);
                Quaternion rot = (Quaternion.Inverse(lastGrabbed.transform.rotation)) * transform.rotation;
                lastGrabbed.target = transform;

                lastGrabbed.followPosition = true;
                lastGrabbed.followRotation = true;

                lastGrabbed.useFixedUpdatePos = false;
                lastGrabbed.useFixedUpdateRot = false;

                lastGrabbed.positionOffsetCoordinateSystem = Space.Self;
                lastGrabbed.positionOffset = pos;
                lastGrabbed.rotationOffsetCoordinateSystem = Space.Self;
                lastGrabbed.rotationOffset = rot;

                lastGrabbed.positionFollowType = unityutilities.CopyTransform.FollowType.Velocity;
                lastGrabbed.rotationFollowType = unityutilities.CopyTransform.FollowType.Velocity;

                lastGrabbed.snapIfAngleGreaterThan = 90;
                lastGrabbed.snapIfDistanceGreaterThan = 1;
            }
        }
        

        if (other.gameObject.GetComponent<YoYoSelect>() != null)
        {
            if (OVRInput.GetDown(OVRInput.Button.PrimaryIndexTrigger, thisController))
            {
                other.gameObject.GetComponent<YoYoSelect>().select();
            }
        }

        AreaEffectTower aet = other.gameObject.GetComponent<AreaEffectTower>();
        // A ground-placed AreaEffectTower loses its BoxCollider as soon as it stays in contact
        // with the hand.
        if(aet && aet.placedOnGround)
        {
            Destroy(aet.GetComponent<BoxCollider>());
        }
    }
}
