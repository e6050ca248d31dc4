/*
 * Spawns bot racers on the water, up to racerCount, and marks the last one spawned as the boss.
 * Before the tutorial is completed there are no racers.
 */
using UnityEngine;

public class RacingControl : MonoBehaviour
{
    public GameObject botPrefab;
    public int racerCount;
    public int lastSpawnFormFinish;

    [HideInInspector]
    public int racersSpawned;

    public Transform racerParent;

    void Awake()
    {
        The.racingControl = this;
    }

    void Start()
    {
        if(!Var.tutorialCompleted)
            racerCount = 0;

        // The player starts behind every racer; for example, 5 racers put the player in position
        // 6.
        The.player.SetPosition(1 + racerCount);
    }


    public void GenerateRacer(Vector3 position)
    {
        if(!Var.tutorialCompleted)
            return;

        if(racersSpawned < racerCount)
        {
            RaycastHit hit;
            // Casts down from 1000 units above, over 3000 units, against the water layer. On a hit
            // the racer is placed 1 unit above the surface; otherwise it keeps the given height.
            if(Physics.Raycast(position + new Vector3(0f, 1000f, 0f), Vector3.down, out hit, 3000f, The.gameLogic.waterLayer))
            {
                position.y = hit.point.y + 1f;
            }

            GameObject newRacer = Instantiate(botPrefab, position, botPrefab.transform.rotation, racerParent);
            racersSpawned++;

            // The racer that reaches racerCount becomes the boss.
            if(racersSpawned == racerCount)
                newRacer.GetComponent<BotBoat>().isBoss = true;
        }
            
            
    }
}
