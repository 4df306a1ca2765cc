/*
 * A placeable wall with a hidden ghost copy created under the GridManager at Start. UpdateGhost
 * and PlaceWall pass this wall and its ghost to the GridManager. Placement first checks the
 * defender funds; on success it spends unitCost and plays the grid's success sound, otherwise the
 * grid's fail sound. The ghost is destroyed along with the wall.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
    public GameObject ghostPrefab;
    GameObject ghost;
    public WallType type;
    int unitCost;

    // audio stuff
    public AudioSource failSound;
    public AudioSource successSound;

    public enum WallType : byte {
        Unit1x1, Unit2x1
    }
    
    void Start()
    {
        ghost = Instantiate(ghostPrefab, FindObjectOfType<GridManager>().transform);
        if (type == WallType.Unit2x1) {
            // 2x1 walls cost 75, and every other type costs 50.
            unitCost = 75;
        }
        else {
            unitCost = 50;
        }

        ghost.SetActive(false);
    }

    public void UpdateGhost() {
        FindObjectOfType<GridManager>().updateWallGhost(this, ghost);
    }

    public bool PlaceWall() {
        gameObject.GetComponent<Collider>().enabled = true;
        DefenderResourceManager resourceManager = FindObjectOfType<DefenderResourceManager>();
        if (!resourceManager.canAfford(unitCost)) {
            return false;
        }

        GridManager gridManager = FindObjectOfType<GridManager>();
        gridManager.updateWallGhost(this, ghost);
        bool returnValue = gridManager.PlaceWall(this, ghost);
        if (returnValue) {
            resourceManager.spendMoney(unitCost);
            gridManager.successSound.Play();
        }
        else {
            gridManager.failSound.Play();
        }

        return returnValue;
    }

    void OnDestroy() {
        if (ghost != null) {
            Destroy(ghost);
        }
    }
}
