using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does Unity's part for one round: builds scene 0, then runs frames with scripted controller and
/// keyboard input, printing after each step what the game's own objects hold.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame adds this to Time.time: 50 frames per second of game time.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        Debug.logEnabled = false;
        // Registered before building, so loading scene 0 calls Build again and the GameScene
        // fields follow the new objects.
        SceneManager.Register(0, GameScene.Build);
        GameScene.Build();
        Host.Frame(FrameTime);
        Console.WriteLine("Scene 0 built. Waiting: " + GameScene.health.wait.enabled + ", state " + GameScene.health.gameState);

        Input.Press(KeyCode.Space);
        Host.Frame(FrameTime);
        Console.WriteLine("Space: state " + GameScene.health.gameState + ", help shown " + GameScene.health.helpText.activeSelf + ", timer " + GameScene.health.time2D.text);

        Hand hand = GameScene.rightHand;
        Wall wall = Take(hand, GameScene.wallSpawner).GetComponent<Wall>();
        Console.WriteLine("Right hand takes a wall at " + wall.transform.position + "; spawner collider on: " + GameScene.wallSpawner.GetComponent<Collider>().enabled);
        Carry(hand, new Vector3(5.3f, 1, 5.6f));
        Console.WriteLine("Carried: wall at " + wall.transform.localPosition);
        Release(hand);
        Console.WriteLine("Let go: wall stands at " + wall.transform.localPosition + ", defender money " + GameScene.defender.money + ", success sound " + GameScene.grid.successSound.isPlaying);

        DefendingUnit tower = Take(hand, GameScene.towerSpawner).GetComponent<DefendingUnit>();
        Console.WriteLine("Right hand takes a tower at " + tower.transform.position);
        Carry(hand, new Vector3(5.4f, 2, 5.4f));
        Release(hand);
        Console.WriteLine("Let go: tower stands at " + tower.transform.localPosition + " on the wall, cost " + tower.unitCost + ", defender money " + GameScene.defender.money);

        Run(1);
        GameScene.spawnUI.Spawn(0);
        AttackingUnit soldier = UnityEngine.Object.FindObjectOfType<AttackingUnit>();
        Console.WriteLine("Spawn(0): soldier at " + soldier.transform.position + ", health " + soldier.health + ", cost " + soldier.deploymentCost + ", attacker money " + GameScene.attackers.money);

        // No physics runs, so the tower is told by hand that the soldier has entered.
        tower.gameObject.SendMessage("OnTriggerEnter", soldier.GetComponent<Collider>());
        float health = soldier.health;
        // Unity's null comparison becomes true once the soldier is destroyed at the end of a
        // frame.
        while (soldier != null)
        {
            Host.Frame(FrameTime);
            if (soldier != null && soldier.health != health)
            {
                health = soldier.health;
                Console.WriteLine("Tower hits at " + Time.time.ToString("F2") + " s: soldier health " + health + ", timer " + GameScene.health.time2D.text);
            }
        }
        Console.WriteLine("Soldier destroyed at " + Time.time.ToString("F2") + " s; timer shows " + GameScene.health.time2D.text + " of " + GameScene.health.gameTime);
    }

    public static GameObject Take(Hand hand, Spawner spawner)
    {
        // The spawner puts what it makes under the grid, after the grid's other children.
        int index = GameScene.grid.transform.childCount;
        hand.transform.position = spawner.transform.position;
        // Held before the touch is sent, so the hand finds the trigger down while it touches the
        // spawner.
        OVRInput.Press(OVRInput.Button.PrimaryHandTrigger, hand.thisController);
        hand.gameObject.SendMessage("OnTriggerStay", spawner.GetComponent<Collider>());
        // The spawner made the object within OnTriggerStay, so it exists before any frame runs;
        // otherwise GetChild would throw.
        GameObject taken = GameScene.grid.transform.GetChild(index).gameObject;
        Host.Frame(FrameTime);
        return taken;
    }

    public static void Carry(Hand hand, Vector3 to)
    {
        Vector3 from = hand.transform.position;
        // Ten frames take 0.2 s in all. Because i / 10 runs from 0.1 to 1.0, the last step lands
        // exactly on to.
        for (int i = 1; i <= 10; i++)
        {
            hand.transform.position = from + (to - from) * (i / 10f);
            Host.Frame(FrameTime);
        }
    }

    public static void Release(Hand hand)
    {
        OVRInput.Release(OVRInput.Button.PrimaryHandTrigger, hand.thisController);
        Host.Frame(FrameTime);
    }

    public static void Run(float seconds)
    {
        // One second is about 50 frames; rounding in the summed t can add one.
        for (float t = 0; t < seconds; t += FrameTime)
        {
            Host.Frame(FrameTime);
        }
    }
}
