/*
 * Fills the intro scene with random copies of each prefab in seven lists, each placed at a random
 * point at z 0 inside the rectangle set by the min and max X and Y values. SpawnObjects runs once
 * from Start and can be called again, and every call only adds objects. Ball copies are also
 * activated through their BallScript as soon as they exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntroObjectSpawner : MonoBehaviour
{
    public List<GameObject> ballList;
    public List<GameObject> gravityInverterList;
    public List<GameObject> portalList;
    public List<GameObject> colorizerList;
    public List<GameObject> wallerBallList;
    public List<GameObject> bumperList;
    public List<GameObject> blackHoleList;
    /// <summary>
    /// World-space bounds for spawn positions; the float Random.Range can return either end value.
    /// </summary>
    public float minPositionX, maxPositionX, minPositionY, maxPositionY;

	// Use this for initialization
	void Start ()
    {
        SpawnObjects();
	}

    // Update is called once per frame
    void Update ()
    {

    }

    public void SpawnObjects()
    {
        float x;
        float y;
        
        for(int i = 0; i < ballList.Count; i++)
        {
            // The integer overload of Random.Range excludes its maximum, so each ball prefab
            // yields 2 to 5 copies.
            int numberOfObjects = Random.Range(2, 6);
            for(int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                GameObject go = Instantiate(ballList[i], new Vector3(x, y, 0), Quaternion.identity);
                // Each ball gets ActivateBall, so ball prefabs must carry a BallScript component.
                go.GetComponent<BallScript>().ActivateBall();
            }
        }

        for(int i = 0; i < gravityInverterList.Count; i++)
        {
            // Gives 1 or 2 copies per gravity inverter prefab.
            int numberOfObjects = Random.Range(1, 3);
            for(int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(gravityInverterList[i], new Vector3(x, y, 0), Quaternion.identity);
            }
        }

        for (int i = 0; i < portalList.Count; i++)
        {
            // With equal bounds the integer Random.Range returns that value, so each portal prefab
            // yields exactly one copy.
            int numberOfObjects = Random.Range(1, 1);
            for (int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(portalList[i], new Vector3(x, y, 0), Quaternion.identity);

            }
        }

        for (int i = 0; i < colorizerList.Count; i++)
        {
            // The upper bound is exclusive, so this always gives one colorizer copy.
            int numberOfObjects = Random.Range(1, 2);
            for (int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(colorizerList[i], new Vector3(x, y, 0), Quaternion.identity);

            }
        }
        
        for (int i = 0; i < wallerBallList.Count; i++)
        {
            // One copy per prefab, as with portals.
            int numberOfObjects = Random.Range(1, 1);
            for (int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(wallerBallList[i], new Vector3(x, y, 0), Quaternion.identity);
            }
        }

        for (int i = 0; i < bumperList.Count; i++)
        {
            // Likewise one bumper copy per prefab.
            int numberOfObjects = Random.Range(1, 2);
            for (int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(bumperList[i], new Vector3(x, y, 0), Quaternion.identity);

            }
        }

        for (int i = 0; i < blackHoleList.Count; i++)
        {
            // One black hole copy per prefab, as with portals.
            int numberOfObjects = Random.Range(1, 1);
            for (int j = 0; j < numberOfObjects; j++)
            {
                x = Random.Range(minPositionX, maxPositionX);
                y = Random.Range(minPositionY, maxPositionY);
                Instantiate(blackHoleList[i], new Vector3(x, y, 0), Quaternion.identity);

            }
        }
    }


}
