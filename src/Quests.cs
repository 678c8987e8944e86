/*
 * Once the player is found, builds a quest: a destination in one of eight compass directions from
 * the player, snapped to the Chunk.size grid and shown by a marker and an instruction text. Update
 * counts the player's travel in coarse steps and shows it. Each MakeQuest also rolls whether the
 * quest is a boss. A miss lowers chanceToBeBoss, which raises the odds when incriseBossChanceStep
 * is positive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Quests : MonoBehaviour
{
    public Vector3 curentDirection;
    public Vector3 previousDirection;

    public int DefaultchanceToBeBoss;
    public int chanceToBeBoss;
    public int incriseBossChanceStep;
    public bool IsBoss;
    
    public GameObject destenationMarcker;

    public int MaxDistance;
    public int MinDistance;
    public Text travleDistance;
    public Text instructions;
    public GameObject player;
    public float metorsTravled;
    /// <summary>
    /// Starts at the origin, so the first counted move is measured from there.
    /// </summary>
    Vector3 lastPlayerPosition;

    public Vector3 destenation;
    public Vector3 startPoint;

    public int distanceX;
    public int distanceZ;

    public float distanceToGoal;

    public string directions;

    // Start is called before the first frame update
    private IEnumerator Start()
    {
        print("lookingForPlayer");
        yield return null;
        player = GameObject.FindGameObjectWithTag("Player");
        MakeQuest();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (player == null)
        {

        }
        else
        {
            // Travel is counted only once the player is more than 10 units from the last sample.
            // The gap is divided by 10 and rounded: a 14-unit move adds 1, and a 16-unit move adds
            // 2.
            if (Vector3.Distance(lastPlayerPosition, player.transform.position) > 10)
            {
                metorsTravled =
                    metorsTravled + Mathf.Round(Vector3.Distance(lastPlayerPosition, player.transform.position) /
                                                10);
                lastPlayerPosition = player.transform.position;
                travleDistance.text = metorsTravled +"m";
            }

            // Wraps the count back to 0 once it reaches 999. The text isn't refreshed until the
            // next counted move.
            if (metorsTravled >= 999)
            {
                metorsTravled = 0;
            }
        }
    }

    public void MakeQuest()
   {
       startPoint = player.transform.position;
       
       // Integer Random.Range excludes the upper bound, so this picks 1 to 8, one for each branch
       // below.
       int dircection = UnityEngine.Random.Range(1, 9);

       if (dircection == 1)
       {
           distanceZ = UnityEngine.Random.Range(MinDistance, MaxDistance);
           distanceX = 0;
           directions = "North";
           curentDirection = new Vector3(1, 0, 0);
       }
       if (dircection == 2)
       {
           distanceZ = UnityEngine.Random.Range(MinDistance, MaxDistance);
           distanceX = distanceZ;
           directions = "N/E";
           curentDirection = new Vector3(.5f, 0, .5f);
       }
       if (dircection == 3)
       {
           distanceX = UnityEngine.Random.Range(MinDistance, MaxDistance);
           distanceZ = 0;
           directions = "east";
           curentDirection = new Vector3(0, 0, 1);
       }
       if (dircection == 4)
       {
           distanceX = UnityEngine.Random.Range(MinDistance, MaxDistance);
           distanceZ = distanceX*-1;
           directions = "S/E";
           curentDirection = new Vector3(-.5f, 0, .5f);
       }
       if (dircection == 5)
       {
           // Negated bounds put the distance on the negative axis.
           distanceZ = UnityEngine.Random.Range(MinDistance*-1, MaxDistance*-1);
           distanceX = 0;
           directions = "South";
           curentDirection = new Vector3(-1, 0, 0);
       }
       if (dircection == 6)
       {
           distanceZ = UnityEngine.Random.Range(MinDistance*-1, MaxDistance*-1);
           distanceX = distanceZ;
           directions = "S/W";
           curentDirection = new Vector3(-.5f, 0, -.5f);
       }
       if (dircection == 7)
       {
           distanceX = UnityEngine.Random.Range(MinDistance*-1, MaxDistance*-1);
           distanceZ = 0;
           directions = "West";
           curentDirection = new Vector3(0, 0, -1);
       }

       if (dircection == 8)
       {
           distanceX = UnityEngine.Random.Range(MinDistance*-1, MaxDistance*-1);
           distanceZ = distanceX*-1;
           directions = "N/W";
           curentDirection = new Vector3(.5f, 0, -.5f);
       }

       // Snaps each offset to a multiple of Chunk.size, so the destination lands on the chunk
       // grid.
       distanceX = Mathf.FloorToInt(distanceX / Chunk.size)*Chunk.size;
       distanceZ = Mathf.FloorToInt(distanceZ / Chunk.size)*Chunk.size;

       // The exact reverse of the previous direction isn't allowed, so MakeQuest runs again.
       // Distances, directions and curentDirection are fields, so the code after that call works
       // with the values the repeat picked.
       if (previousDirection == new Vector3(curentDirection.x*-1,0,curentDirection.z*-1))
       {
           MakeQuest();
       }
       else
       {
           previousDirection = curentDirection;
       }

       // A roll of 0 makes a boss. With chanceToBeBoss 4 the roll is 0 to 3, a 1-in-4 chance. Each
       // miss lowers the bound by incriseBossChanceStep, and a bound of 1 always rolls 0. A boss
       // resets the bound to DefaultchanceToBeBoss.
       int chanceBoss = UnityEngine.Random.Range(0, chanceToBeBoss);

       if (chanceBoss <= 0)
       {
           IsBoss = true;
           chanceToBeBoss = DefaultchanceToBeBoss;
       }
       else
       {
           IsBoss = false;
           chanceToBeBoss = chanceToBeBoss - incriseBossChanceStep;
       }


       // The destination is the start point rounded down to the chunk grid plus the snapped
       // offset, at height 0.
       destenation = new Vector3(Mathf.FloorToInt(startPoint.x/Chunk.size)*Chunk.size, 0, Mathf.FloorToInt(startPoint.z/Chunk.size)*Chunk.size)+(new Vector3(distanceX,
           0, distanceZ));
       
       destenationMarcker.transform.position = destenation;

       // The shown distance is the straight gap divided by 10 and rounded, the same scale Update
       // uses for travel.
       distanceToGoal = Mathf.Round(Vector3.Distance(startPoint, destenation)/10);

       instructions.text = "Kraken last seen "+distanceToGoal+"M "+directions;
       
       // Travel restarts from 0 for each new quest.
       metorsTravled = 0;
       
   }
}
