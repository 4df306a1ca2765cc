/*
 * Keeps a gridWidth by gridLength array of cell states in this object's local space, where cell
 * [x, z] covers local x to x+1 and z to z+1. Walls, defenders and traps each have an update method
 * and a place method. The update method snaps a ghost preview to the cell under the object, turns
 * it to the nearest grid axis, and activates it only when the cells suit that kind. The place
 * method needs that active ghost; it marks the cells, moves the object onto the ghost and destroys
 * the ghost. Start must run first, since it allocates the array and stamps fixed Environment and
 * Reserved cells.
 */
using UnityEngine;

using UnityEngine.AI;
public class GridManager : MonoBehaviour
{
    /// <summary>
    /// Walls and traps accept only Empty cells, and defenders accept only Occupied or Environment
    /// cells, so UnitOccupied, Trap and Reserved cells take nothing further. Empty is zero, so a
    /// freshly allocated array starts with every cell Empty.
    /// </summary>
    public enum GridState : byte
    {
        Empty = 0,
        Occupied = 1,
        UnitOccupied = 2, 
        Environment = 3, 
        Trap = 4,
        Reserved = 5
    };

    /// <summary>
    /// Only the wall code records this; it decides which horizontal coordinate of a 2x1 wall is
    /// rounded to a cell boundary and which bounds need a half-cell margin.
    /// </summary>
    enum GhostDirection: byte
    {
        Forward = 0, 
        NegForward = 1, 
        Right = 2, 
        NegRight = 3
    }

    public int gridWidth;
    public int gridLength;
    public GameObject pathTester;
    public Transform[] startZones; 
    public Transform endZone;
    /// <summary>
    /// Indexed [x, z] by truncated local coordinates. The fixed indices in addEnvironment go up to
    /// x 15 and z 31, so the grid must be at least 16 by 32 or Start throws.
    /// </summary>
    GridState[,] gridStates;
    /// <summary>
    /// DefendingUnit.PlaceDefender calls Play on these with no null check, so both must be
    /// assigned.
    /// </summary>
    public AudioSource failSound;
    public AudioSource successSound;
    // Start is called before the first frame update
    void Start()
    {
        gridStates = new GridState[gridWidth, gridLength];
        addEnvironment();
    }


    // Update is called once per frame
    void Update()
    {
      
    }

    /// <summary>
    /// On return the ghost is active exactly when the wall's current pose maps onto free, in-bounds
    /// cells; PlaceWall later reads that flag instead of checking the pose again.
    /// </summary>
    public void updateWallGhost(Wall wall, GameObject ghost)
    {

        Transform t = wall.gameObject.transform;

        // An object held upside down, with its up axis pointing below horizontal, gets no ghost.
        if(t.up.y < 0) { 
            ghost.SetActive(false);
            return; 
        }

        // The smallest of the four angles picks which grid axis, forward, back, right or left, is
        // closest to the object's forward; ties go to the earliest branch in that order. For
        // example, an object turned 30 degrees from grid forward toward right gives 30, 150, 60
        // and 120, so Forward wins.
        float forwardAngle = Vector3.Angle(t.forward, gameObject.transform.forward);
        float negForwardAngle = Vector3.Angle(t.forward, -gameObject.transform.forward);
        float rightAngle = Vector3.Angle(t.forward, gameObject.transform.right);
        float negRightAngle = Vector3.Angle(t.forward, -gameObject.transform.right);
        Vector3 ghostDir;
        GhostDirection gd;
        if (forwardAngle <= negForwardAngle && forwardAngle <= rightAngle && forwardAngle <= negRightAngle)
        {
            ghostDir = gameObject.transform.forward;
            gd = GhostDirection.Forward;
        } else if (negForwardAngle <= forwardAngle && negForwardAngle <= rightAngle && negForwardAngle <= negRightAngle)
        {
            ghostDir = -gameObject.transform.forward;
            gd = GhostDirection.NegForward;
        } else if (rightAngle <= negRightAngle && rightAngle <= forwardAngle && rightAngle <= negForwardAngle)
        {
            ghostDir = gameObject.transform.right;
            gd = GhostDirection.Right;
        } else
        {
            ghostDir = -gameObject.transform.right;
            gd = GhostDirection.NegRight;
        }
        ghost.transform.forward = ghostDir;
        if (wall.type == Wall.WallType.Unit1x1)
        {
            // Truncating and adding .5 centres the ghost in the cell that holds the object: a
            // local position of (3.7, 1.2, 5.2) gives (3.5, .5, 5.5). Casting truncates toward
            // zero, so small negative coordinates also map to 0, which the strict bounds test
            // below rejects.
            ghost.transform.localPosition = new Vector3((int)t.localPosition.x + .5f, .5f, (int)t.localPosition.z + .5f);

            // The object must lie strictly inside the grid footprint and between heights 0 and 2,
            // and its cell must be Empty. Only this path leaves the ghost active; every other path
            // falls through to the final SetActive(false).
            if (t.localPosition.x > 0f && t.localPosition.x < gridWidth && t.localPosition.y > 0f && t.localPosition.y < 2f && t.localPosition.z > 0f && t.localPosition.z < gridLength)
            {
                if (gridStates[(int)t.localPosition.x, (int)t.localPosition.z] == GridState.Empty)
                {
                    ghost.SetActive(true);
                    return;
                }
            }
        }
        else if (wall.type == Wall.WallType.Unit2x1)
        {
            // A 2x1 wall rounds one coordinate to the nearest whole number instead of centring it,
            // so the ghost sits on the line between two cells. For example, facing Right at (3.7,
            // 1, 5.8) the ghost goes to (3.5, .5, 6).
            if (gd == GhostDirection.Right || gd == GhostDirection.NegRight)
            {
                ghost.transform.localPosition = new Vector3((int)t.localPosition.x + .5f, .5f, (int)(t.localPosition.z + .5f));
            }
            else
            {
                ghost.transform.localPosition = new Vector3((int)(t.localPosition.x + .5f), .5f, (int)t.localPosition.z + .5f);
            }




            // Along the coordinate that was rounded, the object must be at least half a cell in
            // from both edges so that both cells exist. Along the other coordinate the plain 0 to
            // width or 0 to length range is enough.
            if ((t.localPosition.x > .5f && t.localPosition.x < gridWidth-.5f) ||
                ((t.localPosition.x > 0f && t.localPosition.x < gridWidth) && (gd == GhostDirection.Right || gd == GhostDirection.NegRight)))
            {
                if (t.localPosition.y > 0f && t.localPosition.y < 2f)
                {
                    if ((t.localPosition.z > .5f && t.localPosition.z < gridLength-.5f) ||
                    ((t.localPosition.z > 0f && t.localPosition.z < gridLength) && (gd == GhostDirection.Forward || gd == GhostDirection.NegForward)))
                    {
                        // The two cells lie half a cell to either side of the ghost along its
                        // right axis. For example, a ghost at (3.5, .5, 6) whose right axis runs
                        // along z covers cells [3, 5] and [3, 6], and both must be Empty.
                        Vector3 p1 = ghost.transform.localPosition + ghost.transform.right * .5f;
                        Vector3 p2 = ghost.transform.localPosition - ghost.transform.right * .5f;
                        if (gridStates[(int)p1.x, (int)p1.z] == GridState.Empty && gridStates[(int)p2.x, (int)p2.z] == GridState.Empty)
                        {
                            
                            
                            ghost.SetActive(true);
                            return;
                        }
                    }
                }
               
            }



        }

        // Every failed check ends here, so a ghost shown on an earlier frame is hidden once the
        // pose is no longer valid.
        ghost.SetActive(false);

    }

    /// <summary>
    /// Treats the ghost's active flag as the result of the last updateWallGhost call, so that call
    /// must run for the wall's final pose first. On failure the ghost is kept; on success it is
    /// destroyed.
    /// </summary>
    public bool PlaceWall(Wall wall, GameObject ghost)
    {
        if (!ghost.activeInHierarchy)
        {
            return false;
        }
        if (!TestForPossiblePath())
        {
            return false;
        }
        if (wall.type == Wall.WallType.Unit1x1)
        {
            
            // Truncating the centred ghost position, such as 3.5 to 3, recovers the cell index the
            // ghost was snapped to.
            gridStates[(int)ghost.transform.localPosition.x, (int)ghost.transform.localPosition.z] = GridState.Occupied;
            wall.transform.localPosition = ghost.transform.localPosition;
            wall.transform.rotation = ghost.transform.rotation;
            // The wall stays where it is put, and with its tag cleared it no longer matches the
            // "grabbable" tag that Hand checks before grabbing.
            wall.GetComponent<Rigidbody>().isKinematic = true;
            wall.gameObject.tag = "Untagged";
            Destroy(ghost);
            return true;
        }else if (wall.type == Wall.WallType.Unit2x1)
        {
            Vector3 p1 = ghost.transform.localPosition + ghost.transform.right * .5f;
            Vector3 p2 = ghost.transform.localPosition - ghost.transform.right * .5f;
            // Both cells are checked again; if either is not Empty the wall is not placed.
            if (gridStates[(int)p1.x, (int)p1.z] == GridState.Empty && gridStates[(int)p2.x, (int)p2.z] == GridState.Empty)
            {
                // Both cells become Occupied, so a defender can later be placed on either half of
                // the wall.
                gridStates[(int)p1.x, (int)p1.z] = GridState.Occupied;
                gridStates[(int)p2.x, (int)p2.z] = GridState.Occupied;
            }
            else
            {
                return false;
            }
            wall.transform.localPosition = ghost.transform.localPosition;
            wall.transform.rotation = ghost.transform.rotation;
            wall.GetComponent<Rigidbody>().isKinematic = true;
            wall.gameObject.tag = "Untagged";
            Destroy(ghost);
            return true;
        } else
        {
            return false;
        }
        
    }

    /// <summary>
    /// This code is for defending units which cannot be moved or placed inside of environment cubes
    /// </summary>
    public void updateDefenderGhost(DefendingUnit unit, GameObject ghost)
    {

        Transform t = unit.gameObject.transform;

        if (t.up.y < 0)
        {
            ghost.SetActive(false);
            return;
        }

        // Same axis snapping as in updateWallGhost, but no GhostDirection is recorded because a
        // defender covers a single cell.
        float forwardAngle = Vector3.Angle(t.forward, gameObject.transform.forward);
        float negForwardAngle = Vector3.Angle(t.forward, -gameObject.transform.forward);
        float rightAngle = Vector3.Angle(t.forward, gameObject.transform.right);
        float negRightAngle = Vector3.Angle(t.forward, -gameObject.transform.right);
        Vector3 ghostDir;

        if (forwardAngle <= negForwardAngle && forwardAngle <= rightAngle && forwardAngle <= negRightAngle)
        {
            ghostDir = gameObject.transform.forward;
        }
        else if (negForwardAngle <= forwardAngle && negForwardAngle <= rightAngle && negForwardAngle <= negRightAngle)
        {
            ghostDir = -gameObject.transform.forward;
        }
        else if (rightAngle <= negRightAngle && rightAngle <= forwardAngle && rightAngle <= negForwardAngle)
        {
            ghostDir = gameObject.transform.right;
        }
        else
        {
            ghostDir = -gameObject.transform.right;
        }
        ghost.transform.forward = ghostDir;
        // A defender sits one level up, at y 1.5, so the object must be held between heights 1 and
        // 3. The cell below must hold a wall (Occupied) or Environment for the ghost to be shown.
        ghost.transform.localPosition = new Vector3((int)t.localPosition.x + .5f, 1.5f, (int)t.localPosition.z + .5f);

        if (t.localPosition.x > 0f && t.localPosition.x < gridWidth && t.localPosition.y > 1f && t.localPosition.y < 3f && t.localPosition.z > 0f && t.localPosition.z < gridLength)
        {
            if (gridStates[(int)t.localPosition.x, (int)t.localPosition.z] == GridState.Occupied 
                || gridStates[(int)t.localPosition.x, (int)t.localPosition.z] == GridState.Environment)
            {
                ghost.SetActive(true);
                return;
            }
        } 

        ghost.SetActive(false);

    }

    /// <summary>
    /// Relies on updateDefenderGhost having activated the ghost for this pose. Overwriting the cell
    /// with UnitOccupied makes updateDefenderGhost reject it from then on, so a second defender
    /// cannot stack there.
    /// </summary>
    public bool PlaceDefender(DefendingUnit unit, GameObject ghost)
    {
        if (!ghost.activeInHierarchy)
        {
            return false;
        }
        gridStates[(int)ghost.transform.localPosition.x, (int)ghost.transform.localPosition.z] = GridState.UnitOccupied;
        unit.transform.localPosition = ghost.transform.localPosition;
        unit.transform.rotation = ghost.transform.rotation;
        // The unit must carry a Rigidbody, because GetComponent returns null otherwise and this
        // line throws.
        unit.GetComponent<Rigidbody>().isKinematic = true;
        unit.gameObject.tag = "Untagged";
        Destroy(ghost);
        return true;
        
    }


    public void updateTrapGhost(DefendingUnit unit, GameObject ghost)
    {

        Transform t = unit.gameObject.transform;

        if (t.up.y < 0)
        {
            ghost.SetActive(false);
            return;
        }

        float forwardAngle = Vector3.Angle(t.forward, gameObject.transform.forward);
        float negForwardAngle = Vector3.Angle(t.forward, -gameObject.transform.forward);
        float rightAngle = Vector3.Angle(t.forward, gameObject.transform.right);
        float negRightAngle = Vector3.Angle(t.forward, -gameObject.transform.right);
        Vector3 ghostDir;

        if (forwardAngle <= negForwardAngle && forwardAngle <= rightAngle && forwardAngle <= negRightAngle)
        {
            ghostDir = gameObject.transform.forward;
        }
        else if (negForwardAngle <= forwardAngle && negForwardAngle <= rightAngle && negForwardAngle <= negRightAngle)
        {
            ghostDir = -gameObject.transform.forward;
        }
        else if (rightAngle <= negRightAngle && rightAngle <= forwardAngle && rightAngle <= negForwardAngle)
        {
            ghostDir = gameObject.transform.right;
        }
        else
        {
            ghostDir = -gameObject.transform.right;
        }
        ghost.transform.forward = ghostDir;
        // A trap sits on the ground like a 1x1 wall, with the ghost at y .5 and the object held
        // between heights 0 and 2, and it needs an Empty cell.
        ghost.transform.localPosition = new Vector3((int)t.localPosition.x + .5f, .5f, (int)t.localPosition.z + .5f);

        if (t.localPosition.x > 0f && t.localPosition.x < gridWidth && t.localPosition.y > 0f && t.localPosition.y < 2f && t.localPosition.z > 0f && t.localPosition.z < gridLength)
        {
            if (gridStates[(int)t.localPosition.x, (int)t.localPosition.z] == GridState.Empty)
            {
                ghost.SetActive(true);
                return;
            }
        }

        ghost.SetActive(false);

    }

    public bool PlaceTrap(DefendingUnit unit, GameObject ghost)
    {
        if (!ghost.activeInHierarchy)
        {
            return false;
        }
        // Marking the cell Trap blocks walls, other traps and defenders there, because each update
        // method accepts only Empty cells, or Occupied and Environment cells for defenders.
        gridStates[(int)ghost.transform.localPosition.x, (int)ghost.transform.localPosition.z] = GridState.Trap;
        unit.transform.localPosition = ghost.transform.localPosition;
        unit.transform.rotation = ghost.transform.rotation;
        unit.GetComponent<Rigidbody>().isKinematic = true;
        unit.gameObject.tag = "Untagged";
        Destroy(ghost);
        return true;

    }
    bool TestForPossiblePath() {
        for (int i = 0; i < startZones.Length; i++)
        {
            pathTester.transform.position = startZones[i].position;
            NavMeshAgent pt = pathTester.GetComponent<NavMeshAgent>();
            NavMeshPath path = new NavMeshPath();
            pt.CalculatePath(endZone.position, path);
            Debug.Log(path.status);
            Debug.Log(path.status == NavMeshPathStatus.PathComplete);



        }

        return true;
    }

    /// <summary>
    /// Fixed level layout written over the fresh Empty array. Environment cells reject walls and
    /// traps but accept a defender on top; the highest indices are x 15 and z 31.
    /// </summary>
    void addEnvironment()
    {
        gridStates[0, 6] = GridState.Environment;
        gridStates[1, 6] = GridState.Environment;
        gridStates[2, 6] = GridState.Environment;
        gridStates[3, 6] = GridState.Environment;
        gridStates[4, 6] = GridState.Environment;
        gridStates[3, 9] = GridState.Environment;
        gridStates[4, 9] = GridState.Environment;
        gridStates[5, 9] = GridState.Environment;
        gridStates[6, 9] = GridState.Environment;
        gridStates[7, 8] = GridState.Environment;
        gridStates[8, 8] = GridState.Environment;
        gridStates[6, 11] = GridState.Environment;
        gridStates[6, 14] = GridState.Environment;
        gridStates[6, 17] = GridState.Environment;
        gridStates[6, 18] = GridState.Environment;
        gridStates[6, 19] = GridState.Environment;
        gridStates[6, 20] = GridState.Environment;
        gridStates[0, 12] = GridState.Environment;
        gridStates[1, 12] = GridState.Environment;
        gridStates[2, 12] = GridState.Environment;
        gridStates[3, 12] = GridState.Environment;
        gridStates[0, 18] = GridState.Environment;
        gridStates[1, 18] = GridState.Environment;
        gridStates[2, 18] = GridState.Environment;
        gridStates[3, 18] = GridState.Environment;
        gridStates[5, 15] = GridState.Environment;
        gridStates[3, 15] = GridState.Environment;
        gridStates[2, 15] = GridState.Environment;
        gridStates[5, 21] = GridState.Environment;
        gridStates[4, 21] = GridState.Environment;
        gridStates[3, 22] = GridState.Environment;
        gridStates[3, 23] = GridState.Environment;
        gridStates[0, 25] = GridState.Environment;
        gridStates[1, 25] = GridState.Environment;
        gridStates[2, 29] = GridState.Environment;
        gridStates[2, 30] = GridState.Environment;
        gridStates[1, 30] = GridState.Environment;
        gridStates[1, 31] = GridState.Environment;
        gridStates[6, 26] = GridState.Environment;
        gridStates[7, 26] = GridState.Environment;
        gridStates[8, 26] = GridState.Environment;
        gridStates[8, 18] = GridState.Environment;
        gridStates[10, 12] = GridState.Environment;
        gridStates[12, 1] = GridState.Environment;
        gridStates[12, 2] = GridState.Environment;
        gridStates[12, 3] = GridState.Environment;
        gridStates[13, 1] = GridState.Environment;
        gridStates[13, 3] = GridState.Environment;
        gridStates[14, 1] = GridState.Environment;
        gridStates[14, 2] = GridState.Environment;
        gridStates[14, 3] = GridState.Environment;
        gridStates[15, 8] = GridState.Environment;
        gridStates[13, 8] = GridState.Environment;
        gridStates[12, 8] = GridState.Environment;
        gridStates[12, 9] = GridState.Environment;
        gridStates[12, 10] = GridState.Environment;
        gridStates[12, 11] = GridState.Environment;
        gridStates[12, 12] = GridState.Environment;
        gridStates[12, 13] = GridState.Environment;
        gridStates[12, 14] = GridState.Environment;
        gridStates[12, 15] = GridState.Environment;
        gridStates[12, 18] = GridState.Environment;
        gridStates[12, 19] = GridState.Environment;
        gridStates[12, 20] = GridState.Environment;
        gridStates[15, 27] = GridState.Environment;
        gridStates[14, 27] = GridState.Environment;
        gridStates[14, 28] = GridState.Environment;
        gridStates[13, 29] = GridState.Environment;
        gridStates[13, 30] = GridState.Environment;
        gridStates[13, 31] = GridState.Environment;
        gridStates[14, 29] = GridState.Environment;
        gridStates[14, 31] = GridState.Environment;
        gridStates[15, 29] = GridState.Environment;
        gridStates[15, 30] = GridState.Environment;
        gridStates[15, 31] = GridState.Environment;

        // The Reserved cells form four rectangular patches: x 13 to 15 by z 10 to 12, x 0 to 2 by
        // z 21 to 23, x 6 to 8 by z 29 to 31, and x 1 to 3 by z 1 to 4. No kind of unit can be
        // placed on them.
        gridStates[13, 10] = GridState.Reserved;
        gridStates[13, 11] = GridState.Reserved;
        gridStates[13, 12] = GridState.Reserved;
        gridStates[14, 10] = GridState.Reserved;
        gridStates[14, 11] = GridState.Reserved;
        gridStates[14, 12] = GridState.Reserved;
        gridStates[15, 10] = GridState.Reserved;
        gridStates[15, 11] = GridState.Reserved;
        gridStates[15, 12] = GridState.Reserved;
        gridStates[0, 21] = GridState.Reserved;
        gridStates[0, 22] = GridState.Reserved;
        gridStates[0, 23] = GridState.Reserved;
        gridStates[1, 21] = GridState.Reserved;
        gridStates[1, 22] = GridState.Reserved;
        gridStates[1, 23] = GridState.Reserved;
        gridStates[2, 21] = GridState.Reserved;
        gridStates[2, 22] = GridState.Reserved;
        gridStates[2, 23] = GridState.Reserved;
        gridStates[6, 29] = GridState.Reserved;
        gridStates[7, 29] = GridState.Reserved;
        gridStates[8, 29] = GridState.Reserved;
        gridStates[6, 30] = GridState.Reserved;
        gridStates[7, 30] = GridState.Reserved;
        gridStates[8, 30] = GridState.Reserved;
        gridStates[6, 31] = GridState.Reserved;
        gridStates[7, 31] = GridState.Reserved;
        gridStates[8, 31] = GridState.Reserved;
        gridStates[1, 1] = GridState.Reserved;
        gridStates[1, 2] = GridState.Reserved;
        gridStates[1, 3] = GridState.Reserved;
        gridStates[1, 4] = GridState.Reserved;
        gridStates[2, 1] = GridState.Reserved;
        gridStates[2, 2] = GridState.Reserved;
        gridStates[2, 3] = GridState.Reserved;
        gridStates[2, 4] = GridState.Reserved;
        gridStates[3, 1] = GridState.Reserved;
        gridStates[3, 2] = GridState.Reserved;
        gridStates[3, 3] = GridState.Reserved;
        gridStates[3, 4] = GridState.Reserved;




    }


}
