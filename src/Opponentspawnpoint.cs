/*
 * In Awake, spawns a walking robot from WalkRobots chosen by the saved "opponent" index, hides it
 * after 16 s, and then spawns the fight opponent at this object's position. The Superheros and
 * Robot prefs choose between the Robot and Heros arrays. A random index is drawn when isGameOver
 * is true; otherwise the stored id is used again. Other scripts read the spawned opponent from the
 * static Opponent field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Opponentspawnpoint : MonoBehaviour
{
    public static Opponentspawnpoint instance;
    public GameObject[] Heros;
    public GameObject[] Robot;
    public GameObject[] WalkRobots;
    public static GameObject Opponent;
    public string CloneName;
    public GameObject CloneObj;
    public PathManager Path;

    public static bool isGameOver = true;
    public static int id;
    public GameObject MyClone;


    public int index;
    public bool setonetime = true;


    void Awake()
    {
        // The path is set on the prefab before Instantiate, so the clone starts with it.
        WalkRobots[PlayerPrefs.GetInt("opponent")].GetComponent<hoMove>().pathContainer = Path;
        MyClone = Instantiate(WalkRobots[PlayerPrefs.GetInt("opponent")], new Vector3(0, 1f, 0), Quaternion.identity);
            StartCoroutine(DestroyObj());
        instance = this;
        if (PlayerPrefs.GetInt("Superheros") == 1 && PlayerPrefs.GetInt("Robot") == 0)
        {
            if (isGameOver)
            {
                // Integer Random.Range leaves out the maximum, which gives 0 to Length-1. id is
                // static, so the choice survives a scene reload and is used again while isGameOver
                // is false.
                index = Random.Range(0, Robot.Length);
                id = index;
                Debug.Log("Hero" + index);
                Opponent = Instantiate(Robot[index]);
                Opponent.transform.position = transform.position;
                HealthBar.instance.OppName();
            }
            else
            {
                Debug.Log("Hero1");
                index = id;
                Opponent = Instantiate(Robot[index]);
                Opponent.transform.position = transform.position;
                HealthBar.instance.OppName();
            }
        }
        else if (PlayerPrefs.GetInt("Superheros") == 0 && PlayerPrefs.GetInt("Robot") == 1)
        {
            if (isGameOver)
            {
                index = Random.Range(0, Heros.Length);
                id = index;
                Debug.Log("robo");
                Opponent = Instantiate(Heros[index]);
                Opponent.transform.position = transform.position;
                HealthBar.instance.OppName();
            }
            else
            {
                Debug.Log("robo1");
                index = id;
                Opponent = Instantiate(Heros[index]);
                Opponent.transform.position = transform.position;
                HealthBar.instance.OppName();
            }
        }
    }
    IEnumerator DestroyObj()
    {

        yield return new WaitForSeconds(16f);
        MyClone.SetActive(false);
    }

    void start()
    {
      
    }


}
