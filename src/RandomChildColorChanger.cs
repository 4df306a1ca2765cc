/*
 * Gives direct children either a random material from possibleMaterials or, when that array is
 * empty, a random color from possibleColors. With differentColors each child draws its own pick;
 * otherwise all share one. Only children tagged color_changing are used unless onlyWithTag is off.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomChildColorChanger : MonoBehaviour
{
    public bool onlyWithTag = true;
    public bool differentColors;
    public Color[] possibleColors;
    public Material[] possibleMaterials;
    // Start is called before the first frame update
    void Start()
    {
        List<MeshRenderer> colorableChildren = new List<MeshRenderer>();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Only direct children are scanned, and a child without a MeshRenderer adds a null
            // entry.
            if (!onlyWithTag || transform.GetChild(i).CompareTag("color_changing"))
                colorableChildren.Add(transform.GetChild(i).GetComponent<MeshRenderer>());
        }

        // Drawn before the material check, so possibleColors must hold at least one entry even
        // when materials are used.
        Color chosenColor = possibleColors[UnityEngine.Random.Range(0, possibleColors.Length)];
        if (possibleMaterials.Length > 0)
        {
            Material chosenMaterial = possibleMaterials[UnityEngine.Random.Range(0, possibleMaterials.Length)];
            foreach (MeshRenderer child in colorableChildren)
            {
                if (differentColors)
                {
                    chosenMaterial = possibleMaterials[UnityEngine.Random.Range(0, possibleMaterials.Length)];
                }
                child.material = chosenMaterial;
            }
        }
        else
        {
            foreach (MeshRenderer child in colorableChildren)
            {
                if (differentColors)
                {
                    chosenColor = possibleColors[UnityEngine.Random.Range(0, possibleColors.Length)];
                }
                child.material.color = chosenColor;
            }
        }
    }
}
