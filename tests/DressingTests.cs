/*
 * Checks the scene dressing behaviours. RandomChildColorChanger gives its children tagged
 * color_changing one colour on their own material copies, or, when materials are given, one picked
 * material for all or a pick for each. LetterBlockInstantiator replaces its mesh with a copied
 * letter block at its own place. Spin turns by its speed. AdjustPos nudges its object on key
 * presses, with left shift halving the step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DressingTests : GameTest
{
    /// <summary>
    /// Builds a changer with two possible colours and 21 children that share one material. Children
    /// 0 to 19 are tagged color_changing, and the 21st is Untagged so that it can show untagged
    /// children keep the shared material.
    /// </summary>
    static RandomChildColorChanger MakeChanger(Material shared, Material[] materials, bool differentColors)
    {
        RandomChildColorChanger changer = GameScene.Make("Changer", Vector3.zero, null).AddComponent<RandomChildColorChanger>();
        changer.possibleColors = new[] { new Color(1, 0, 0), new Color(0, 1, 0) };
        changer.possibleMaterials = materials;
        changer.differentColors = differentColors;
        for (int i = 0; i <= 20; i++)
        {
            GameObject child = GameScene.Make("Child", Vector3.zero, changer.transform);
            child.tag = i < 20 ? "color_changing" : "Untagged";
            child.AddComponent<MeshRenderer>().sharedMaterial = shared;
        }
        return changer;
    }

    static Material[] Picked(RandomChildColorChanger changer)
    {
        return Enumerable.Range(0, 20).Select(i => changer.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial).ToArray();
    }

    [Fact]
    public void TaggedChildrenGetOneColourOrMaterialsOverColoursOnePickOrOneEach()
    {
        Material shared = new Material();
        Material[] materials = Enumerable.Range(0, 10).Select(i => new Material()).ToArray();
        // With no materials the changer falls back to colours.
        RandomChildColorChanger coloured = MakeChanger(shared, new Material[0], false);
        RandomChildColorChanger same = MakeChanger(shared, materials, false);
        RandomChildColorChanger each = MakeChanger(shared, materials, true);
        Frame();

        Material[] ownCopies = Picked(coloured);
        // All 20 copies carry a single colour taken from possibleColors.
        Assert.Single(ownCopies.Select(m => m.color).Distinct());
        Assert.Contains(ownCopies[0].color, coloured.possibleColors);
        // None of them is the shared material, and the shared one keeps its default colour, so the
        // colour went only onto per-renderer copies.
        Assert.DoesNotContain(shared, ownCopies);
        Assert.Equal(default(Color), shared.color);
        // The untagged child still holds the very same shared material.
        Assert.Same(shared, coloured.transform.GetChild(20).GetComponent<MeshRenderer>().sharedMaterial);

        // differentColors false gives one material picked for all 20, while true gives more than
        // one distinct pick out of the ten.
        Assert.Single(Picked(same).Distinct());
        Assert.Contains(Picked(same)[0], materials);
        Assert.True(Picked(each).Distinct().Count() > 1);
        Assert.All(Picked(each), m => Assert.Contains(m, materials));
    }

    [Fact]
    public void ALetterBlockTakesThePlaceholdersPlace()
    {
        // The placeholder stands at (1, 2, 3) and carries a mesh filter and a mesh renderer.
        LetterBlockInstantiator letter = GameScene.Make("Letter", new Vector3(1, 2, 3), null).AddComponent<LetterBlockInstantiator>();
        letter.gameObject.AddComponent<MeshFilter>();
        letter.gameObject.AddComponent<MeshRenderer>();
        letter.letterBlocks = new[] { Host.Asset(new GameObject("A")), Host.Asset(new GameObject("B")) };
        // Both prefabs sit at local (5, 5, 5), so a copy found at (1, 2, 3) shows it was moved
        // onto the placeholder rather than left at the prefab's offset.
        letter.letterBlocks[0].transform.localPosition = new Vector3(5, 5, 5);
        letter.letterBlocks[1].transform.localPosition = new Vector3(5, 5, 5);
        Frame();
        Assert.Equal(1, letter.transform.childCount);
        Assert.Contains(letter.transform.GetChild(0).name, new[] { "A(Clone)", "B(Clone)" });
        Assert.Equal("(1.00, 2.00, 3.00)", letter.transform.GetChild(0).position.ToString());
        // The placeholder's own mesh components are gone after the frame.
        Assert.Null(letter.GetComponent<MeshFilter>());
        Assert.Null(letter.GetComponent<MeshRenderer>());
    }

    [Fact]
    public void SpinTurnsBySpeedDegreesASecond()
    {
        Spin spin = GameScene.Make("Spinner", Vector3.zero, null).AddComponent<Spin>();
        spin.speed = 90;
        for (int frame = 0; frame < 50; frame++)
        {
            Frame();
        }
        // After 50 frames at speed 90, forward is expected within 1 degree of Vector3.right, a
        // quarter turn from Vector3.forward.
        Assert.Equal(0, Vector3.Angle(Vector3.right, spin.transform.forward), 1);
    }

    [Fact]
    public void AdjustPosNudgesByItsKeysAndHalfWithLeftShift()
    {
        unityutilities.AdjustPos adjust = GameScene.Make("Adjusted", Vector3.zero, null).AddComponent<unityutilities.AdjustPos>();
        adjust.amount = 1;
        Input.Press("e");
        Frame();
        Input.Press(KeyCode.LeftShift);
        Input.Press("d");
        Frame();
        Input.Release(KeyCode.LeftShift);
        Input.Press("w");
        Frame();
        Frame();
        // The 0.5 on x comes from d pressed while left shift was held. e and w each add a full 1,
        // and the second frame with w still pressed adds nothing more.
        Assert.Equal("(0.50, 1.00, 1.00)", adjust.transform.position.ToString());
    }
}
