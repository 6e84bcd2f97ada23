/*
 * Spawns the AI opponents for the level stored under CurrentLevel. Start gathers spawn points from
 * the children of mOpponentLocationParent, then SelectOpponents maps level index 0 to 19 onto
 * Level1 to Level20. Each LevelN spawns five cars from mOpponents by prefab index, each at a
 * different random spawn point, and registers every car with ChaseManager. Later levels draw on
 * higher prefab indices.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpponentController : MonoBehaviour
{


	int CurrentLevel;
	public List<GameObject> mOpponents;
	public Transform mOpponentLocationParent;
	public List<Vector3> mOpponentPositions;

	void Start()
	{
		// Only direct children are read, and their positions are appended to whatever the list
		// already holds from the Inspector.
		foreach(Transform spot in mOpponentLocationParent){

			mOpponentPositions.Add(spot.position);
		}
		// Defaults to 0, which selects Level1.
		CurrentLevel = PlayerPrefs.GetInt("CurrentLevel",0);
		SelectOpponents();
	}
	void SelectOpponents(){
    switch(CurrentLevel)
        {
            case 0:
            
            	Level1();
            break;
            case 1:
            Level2();
            break;

            case 2:
            Level3();
            break;
            case 3:
            Level4();
            break;
            case 4:
            Level5();
            break;
            case 5:
            Level6();
            break;
            case 6:
            Level7();
            break;
            case 7:
            Level8();
            break;
            case 8:
            Level9();
            break;
            case 9:
            Level10();
            break;
            case 10:
            Level11();
            break;
            case 11:
            Level12();
            break;
            case 12:
            Level13();
            break;
            case 13:
            Level14();
            break;
            case 14:
            Level15();
            break;
            case 15:
            Level16();
            break;
            case 16:
            Level17();
            break;
            case 17:
            Level18();
            break;
            case 18:
            Level19();
            break;
            case 19:
            Level20();
            break;
            // Indices outside 0 to 19 spawn no opponents.
            default:
            break;
           
        }
	}
	/// <summary>
	/// Picks a spawn point at random and removes it, so no two opponents share one. With six
	/// points, the first call picks from indices 0 to 5 and the next from 0 to 4. A level therefore
	/// needs at least five points, because each LevelN calls this five times.
	/// </summary>
	void InstantiateOpponent(int index){
		int spotIndex = Random.Range(0,mOpponentPositions.Count);
		GameObject mOpponentCar = Instantiate(mOpponents[index],mOpponentPositions[spotIndex],Quaternion.identity);
		mOpponentPositions.RemoveAt(spotIndex);
		// Adds the new car to ChaseManager's vehicle list, where PlayerController also adds the
		// player's car.
		ChaseManager.mInstance.mAllVehicles.Add(mOpponentCar.transform);
	}
	/// <summary>
	/// Three of prefab 0 and two of prefab 1. The next level changes the mix to two and three, and
	/// this pattern steps through pairs of prefabs.
	/// </summary>
	public void Level1(){
		InstantiateOpponent(0);
		InstantiateOpponent(0);
		InstantiateOpponent(0);
		InstantiateOpponent(1);
		InstantiateOpponent(1);
	}
	public void Level2(){
		InstantiateOpponent(0);
		InstantiateOpponent(0);
		InstantiateOpponent(1);
		InstantiateOpponent(1);
		InstantiateOpponent(1);
	}
	public void Level3(){
		InstantiateOpponent(1);
		InstantiateOpponent(1);
		InstantiateOpponent(1);
		InstantiateOpponent(2);
		InstantiateOpponent(2);
	}
	public void Level4(){
	InstantiateOpponent(1);
		InstantiateOpponent(1);
		InstantiateOpponent(2);
		InstantiateOpponent(2);
		InstantiateOpponent(2);
	}
	public void Level5(){
		InstantiateOpponent(2);
		InstantiateOpponent(2);
		InstantiateOpponent(2);
		InstantiateOpponent(3);
		InstantiateOpponent(3);
	}
	public void Level6(){
		InstantiateOpponent(2);
		InstantiateOpponent(2);
		InstantiateOpponent(3);
		InstantiateOpponent(3);
		InstantiateOpponent(3);
	}
	public void Level7(){
		InstantiateOpponent(3);
		InstantiateOpponent(3);
		InstantiateOpponent(3);
		InstantiateOpponent(4);
		InstantiateOpponent(4);
	}
	public void Level8(){
		InstantiateOpponent(3);
		InstantiateOpponent(3);
		InstantiateOpponent(4);
		InstantiateOpponent(4);
		InstantiateOpponent(4);
	}
	public void Level9(){
		InstantiateOpponent(4);
		InstantiateOpponent(4);
		InstantiateOpponent(4);
		InstantiateOpponent(5);
		InstantiateOpponent(5);
	}
	public void Level10(){
		InstantiateOpponent(4);
		InstantiateOpponent(4);
		InstantiateOpponent(5);
		InstantiateOpponent(5);
		InstantiateOpponent(5);
	}
	/// <summary>
	/// From here the pairs jump to prefabs 6 and 7, and later levels reach index 13, so mOpponents
	/// must hold at least 14 prefabs.
	/// </summary>
	public void Level11(){
		InstantiateOpponent(6);
		InstantiateOpponent(6);
		InstantiateOpponent(6);
		InstantiateOpponent(7);
		InstantiateOpponent(7);
	}
	
	public void Level12(){
		InstantiateOpponent(6);
		InstantiateOpponent(6);
		InstantiateOpponent(7);
		InstantiateOpponent(7);
		InstantiateOpponent(7);
	}public void Level13(){
		InstantiateOpponent(7);
		InstantiateOpponent(7);
		InstantiateOpponent(7);
		InstantiateOpponent(8);
		InstantiateOpponent(8);
	}
	public void Level14(){
		InstantiateOpponent(7);
		InstantiateOpponent(7);
		InstantiateOpponent(8);
		InstantiateOpponent(8);
		InstantiateOpponent(8);
	}
	public void Level15(){
		InstantiateOpponent(9);
		InstantiateOpponent(9);
		InstantiateOpponent(9);
		InstantiateOpponent(10);
		InstantiateOpponent(10);
	}
	public void Level16(){
		InstantiateOpponent(9);
		InstantiateOpponent(9);
		InstantiateOpponent(10);
		InstantiateOpponent(10);
		InstantiateOpponent(10);
	}
	public void Level17(){
		InstantiateOpponent(11);
		InstantiateOpponent(11);
		InstantiateOpponent(11);
		InstantiateOpponent(12);
		InstantiateOpponent(12);
	}
	public void Level18(){
		InstantiateOpponent(11);
		InstantiateOpponent(11);
		InstantiateOpponent(12);
		InstantiateOpponent(12);
		InstantiateOpponent(12);
	}
	/// <summary>
	/// Unlike the other odd levels, this one starts with two of the lower prefab; Level20 spawns
	/// the same mix.
	/// </summary>
	public void Level19(){
		InstantiateOpponent(12);
		InstantiateOpponent(12);
		InstantiateOpponent(13);
		InstantiateOpponent(13);
		InstantiateOpponent(13);
	}
	public void Level20(){
		InstantiateOpponent(12);
		InstantiateOpponent(12);
		InstantiateOpponent(13);
		InstantiateOpponent(13);
		InstantiateOpponent(13);
	}
}
