/*
 * Forwards select to the tower's Attack at most once between Update calls, since Update clears the
 * flag each frame.
 */
using UnityEngine;

public class YoYoSelect : MonoBehaviour
{
    public YoYoTower yoyo;
    byte state;
    bool updatedThisFrame;
    public void Update()
    {
        updatedThisFrame = false;
    }

    public void select()
    {
        if (updatedThisFrame)
        {
            return;
        }
        updatedThisFrame = true;
        yoyo.Attack();
    }
}
