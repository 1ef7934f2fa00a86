/*
 * Defines a reward type whose constructor and PayReward method have empty bodies.
 */
using UnityEngine;

public class QuestReward
{

    public QuestReward()
    {

    }

    public void PayReward()
    {

    }
	
}
