/*
 * Streams ground tiles along z, 3000 units apart, keeping at most two alive. Start places the
 * first tile at z 0 and starts a coroutine that checks the ball's z every frame. When the ball
 * passes halfway into the newest tile, a new tile is placed one step ahead and the oldest is
 * destroyed if two already exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreatGroundaScript : MonoBehaviour
{
    public GameObject ball;
    int count;
    Queue<GameObject> ground_Queue;
    private void Start()
    {
        // 2 is only the starting capacity; the two-tile limit comes from the Count check below.
        ground_Queue = new Queue<GameObject>(2);
        GameObject ground = Instantiate(Resources.Load<GameObject>("Ground/Ground"));
        ground.transform.position = new Vector3(0, -0.3f, 0);
        ground_Queue.Enqueue(ground);
        StartCoroutine("CreatGround");
    }
    IEnumerator CreatGround()
    {
        while (true)
        {
            // Example: count 0 fires at z 1500 and spawns a tile at 3000; with one tile alive,
            // none is destroyed. Count 1 fires at z 4500, destroys the tile at 0 and spawns one at
            // 6000.
            if (ball.transform.position.z >= count * 3000 + 1500)
            {
                if (ground_Queue.Count == 2)
                {
                    Destroy(ground_Queue.Dequeue());
                }
                GameObject ground = Instantiate(Resources.Load<GameObject>("Ground/Ground"));
                ground.transform.position = new Vector3(0, -0.3f, (count + 1) * 3000);
                ground_Queue.Enqueue(ground);
                count++;
            }
            yield return null;
        }
    }

}
