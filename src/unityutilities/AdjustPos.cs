/*
 * Nudges the object along its local axes by amount on each key press, or by half that while left
 * Shift is held. The up and down keys move along z, left and right along x, and back and forward
 * along y.
 */
using UnityEngine;

namespace unityutilities
{
    public class AdjustPos : MonoBehaviour
    {

        public float amount = 0.01f;

        public string up = "e";
        public string down = "q";
        public string left = "a";
        public string right = "d";
        public string forward = "w";
        public string back = "s";

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            float amountToUse;
            if (Input.GetKey(KeyCode.LeftShift))
            {
                // Example: amount 0.01 gives steps of 0.005 with Shift held.
                amountToUse = amount * 0.5f;
            }
            else
            {
                amountToUse = amount;
            }
            // Setting a key name to an empty string turns that direction off without calling
            // GetKeyDown.
            if (up != "" && Input.GetKeyDown(up))
            {
                transform.Translate(0, 0, amountToUse);
            }
            if (left != "" && Input.GetKeyDown(left))
            {
                transform.Translate(-amountToUse, 0, 0);
            }
            if (down != "" && Input.GetKeyDown(down))
            {
                transform.Translate(0, 0, -amountToUse);
            }
            if (right != "" && Input.GetKeyDown(right))
            {
                transform.Translate(amountToUse, 0, 0);
            }
            if (back != "" && Input.GetKeyDown(back))
            {
                transform.Translate(0, -amountToUse, 0);
            }
            if (forward != "" && Input.GetKeyDown(forward))
            {
                transform.Translate(0, amountToUse, 0);
            }
        }
    }
}
