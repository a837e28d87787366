using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one winter mission. It takes the bridge and level picked in the menu and loads that
/// mission's targets and crane spawn point. Targets are shown one at a time and the win is recorded
/// at the end. The parent of Targets[0] is the bridge object, which is switched on at start.
/// </summary>
public class BB_MissionManager_Winter : MonoBehaviour
{

public Texture RedTexture;

public GameObject[] Mission_0_0;
public GameObject[] Mission_0_1;
public GameObject[] Mission_0_2;
public GameObject[] Mission_0_3;

public GameObject[] Mission_1_0;
public GameObject[] Mission_1_1;
public GameObject[] Mission_1_2;
public GameObject[] Mission_1_3;
public GameObject[] Mission_1_4;
public GameObject[] Mission_1_5;
public GameObject[] Mission_1_6;


public GameObject[] Mission_2_0;
public GameObject[] Mission_2_1;
public GameObject[] Mission_2_2;
public GameObject[] Mission_2_3;
public GameObject[] Mission_2_4;
public GameObject[] Mission_2_5;
public GameObject[] Mission_2_6;
public GameObject[] Mission_2_7;
public GameObject[] Mission_2_8;
public GameObject[] Mission_2_9;

public GameObject[] Targets;
public GameObject SinglePiece;

public Transform[] CraneSpawnPoints;
private int SpawnPlaceIndex;

public GameObject Crane;

private int CurrentBridge;
private int CurrentLevel;

public int CurrentTarget;

public GameObject WinPanel;

public GameObject GreetingsPanel;


private int i;


// Use this for initialization
void Start ()
{
// Both keys read 0 when missing, so a fresh profile starts at bridge 0, level 0, which is also the
// only mission that shows the greetings panel.
CurrentBridge = PlayerPrefs.GetInt("ChosenBridge");
CurrentLevel = PlayerPrefs.GetInt("ChosenLevel");

 InitializeMission();
}

// Update is called once per frame
void Update ()
{

}	

/// <summary>
/// Called when the current piece is set down. It hides that target and moves the index on, and when
/// the index reaches Targets.Length the mission is won. A call made after that point goes straight
/// to Win.
/// </summary>
public void PiecePlaced()
    {
    if (CurrentTarget < Targets.Length)
        {
        Targets[CurrentTarget].SetActive(false);
        CurrentTarget++;

        if (CurrentTarget == Targets.Length)
            {
            Win();
            }
        else
            {
            // The copy is made before the texture, layer and trigger changes below, so those
            // changes apply only to the target in place and not to the copy.
            Targets[CurrentTarget].gameObject.SetActive(true);

            //Создаём болванку, которая будет видна, когда есть цель
            SinglePiece = Instantiate(Targets[CurrentTarget],Crane.transform.position,
                                      Targets[CurrentTarget].transform.rotation);

            //считаем смещение детали для корректного положения болванки
            Bounds b = SinglePiece.GetComponent<MeshFilter>().mesh.bounds;
            // Moves the copy back by its mesh centre scaled by 0.0075, then up 15 along the
            // crane's up and 3 along world up. A mesh centre of (0, 200, 0) gives a shift of -1.5
            // on local y.
            SinglePiece.transform.Translate(-b.center * 0.0075f, Space.Self);
            SinglePiece.transform.Translate(Crane.transform.up * 15 + Vector3.up * 3f,Space.World);

            // Reading .material gives this renderer its own material instance, so only this target
            // turns red.
            Targets[CurrentTarget].GetComponent<Renderer>().material.mainTexture = RedTexture;

            //лаер новой цели, в настройках физики этот слой не сталкивается с положенными частями
            Targets[CurrentTarget].gameObject.layer = 14;

            //Указываем, что у данного элемента нет физики, то есть деталь не будет гнуться когда висит в воздухе
            Targets[CurrentTarget].GetComponent<Collider>().isTrigger = true;
            }
        }
    else
        {
        Win();
        }
    }



/// <summary>
/// Stores 3 stars under "LevelStars1_{bridge}_{level}" and adds 500 to "Score". A next level whose
/// stored value is 4 is set to 0 here, and 0 is the value it is opened with.
/// </summary>
void Win()
    {
    //Сохраняем победу и увеличиваем кошелёк 
    PlayerPrefs.SetInt("LevelStars" + 1 + "_" + CurrentBridge + "_" + CurrentLevel, 3);
    PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score") + 500);

    //Открываем следующий мост, если он заблокирован
    if (PlayerPrefs.HasKey("LevelStars" + 1 + "_" + CurrentBridge + "_" + (CurrentLevel + 1)))
        {
        if (PlayerPrefs.GetInt("LevelStars" + 1 + "_" + CurrentBridge + "_" + (CurrentLevel + 1)) == 4) 
            { 
            PlayerPrefs.SetInt("LevelStars" + 1 + "_" + CurrentBridge + "_" + (CurrentLevel + 1), 0); 
            }
        }
    else
        {
        if (PlayerPrefs.GetInt("BridgeLock" + 1 + "_" + (CurrentBridge + 1)) == 1)
            {
            PlayerPrefs.SetInt("BridgeLock" + 1 + "_" + (CurrentBridge + 1), 1);

            //Открываем первую миссию следующего моста
            if (PlayerPrefs.GetInt("LevelStars" + 1 + "_" + (CurrentBridge + 1) + "_" + 0) == 4) 
                { 
                PlayerPrefs.SetInt("LevelStars" + 1 + "_" + (CurrentBridge + 1) +  "_" + 0, 0); 
                }

            }
        }
    // A timeScale of 0 stops physics and every movement scaled by Time.deltaTime while the panel
    // is up. Each button that leaves the panel sets it back to 1.
    WinPanel.SetActive(true);
    Time.timeScale = 0;
    
    }

//Переключение на следующую миссию
public void ButtonWinNext()
  {
    Time.timeScale = 1;
    // Uses the same next-level test as Win, so the button goes where Win just unlocked.
    // ChosenBridge and ChosenLevel must be written before the load because Start reads them in the
    // new scene.
    if (PlayerPrefs.HasKey("LevelStars" + 1 + "_" + CurrentBridge + "_" + (CurrentLevel + 1)))
        {
        PlayerPrefs.SetInt("ChosenBridge", CurrentBridge);
        PlayerPrefs.SetInt("ChosenLevel", CurrentLevel + 1);
        PlayerPrefs.Save();
        Application.LoadLevel(2); //Параметр перезагрузки
        }
    else
        {
        // When there is no next level and the next bridge's BridgeLock is 1, play moves to that
        // bridge's level 0. Otherwise it returns to scene 0.
        if (PlayerPrefs.GetInt("BridgeLock" + 1 + "_" + (CurrentBridge + 1)) == 1)
            {
            PlayerPrefs.SetInt("ChosenBridge", CurrentBridge + 1);
            PlayerPrefs.SetInt("ChosenLevel", 0);
            Application.LoadLevel(2);
            }
        else
            {
            Application.LoadLevel(0); //Возвращение в меню
            }
        }
  }

public void ButtonStartPressed()
    {
    Time.timeScale = 1;
    }


public void PausePressed()
    {
    Time.timeScale = 0;
    }

public void RestartLevel()
    {
    Time.timeScale = 1;
    Application.LoadLevel(2); //Параметр перезагрузки
    }

public void ButtonBackToMenu()
    {
    Time.timeScale = 1;
    Application.LoadLevel(0); //Параметр меню
    }

//Метод, который устанавлиает текущий мост и миссию
    private void InitializeMission()
    {
    //Загружаем координаты миссии
        if (CurrentBridge == 0)
            {
            //Первый мост
            if (CurrentLevel == 0)
                {
                // Each bridge and level pair has a fixed spawn index counted across bridges:
                // bridge 0 uses 0–3, bridge 1 uses 4–10 and bridge 2 uses 11–20. CraneSpawnPoints
                // therefore needs 21 entries in this order. A pair not listed here keeps the
                // inspector value of Targets and spawn index 0.
                Targets = Mission_0_0;
                SpawnPlaceIndex = 0;

                //Приветственная панель 
                GreetingsPanel.SetActive(true);
                }
            if (CurrentLevel == 1)
                {
                Targets = Mission_0_1;
                SpawnPlaceIndex = 1;
                }
            if (CurrentLevel == 2)
                {
                Targets = Mission_0_2;
                SpawnPlaceIndex = 2;
                }
            if (CurrentLevel == 3)
                {
                Targets = Mission_0_3;
                SpawnPlaceIndex = 3;
                }
            }
        if (CurrentBridge == 1)
            {
            //Второй мост
            if (CurrentLevel == 0)
                {
                Targets = Mission_1_0;
                SpawnPlaceIndex = 4;
                }
            if (CurrentLevel == 1)
                {
                Targets = Mission_1_1;
                SpawnPlaceIndex = 5;
                }
            if (CurrentLevel == 2)
                {
                Targets = Mission_1_2;
                SpawnPlaceIndex = 6;
                }
            if (CurrentLevel == 3)
                {
                Targets = Mission_1_3;
                SpawnPlaceIndex = 7;
                }
            if (CurrentLevel == 4)
                {
                Targets = Mission_1_4;
                SpawnPlaceIndex = 8;
                }
            if (CurrentLevel == 5)
                {
                Targets = Mission_1_5;
                SpawnPlaceIndex = 9;
                }
            if (CurrentLevel == 6)
                {
                Targets = Mission_1_6;
                SpawnPlaceIndex = 10;
                }
            }
        if (CurrentBridge == 2)
            {
            //Третий мост
            if (CurrentLevel == 0)
                {
                Targets = Mission_2_0;
                SpawnPlaceIndex = 11;
                }
            if (CurrentLevel == 1)
                {
                Targets = Mission_2_1;
                SpawnPlaceIndex = 12;
                }
            if (CurrentLevel == 2)
                {
                Targets = Mission_2_2;
                SpawnPlaceIndex = 13;
                }
            if (CurrentLevel == 3)
                {
                Targets = Mission_2_3;
                SpawnPlaceIndex = 14;
                }
            if (CurrentLevel == 4)
                {
                Targets = Mission_2_4;
                SpawnPlaceIndex = 15;
                }
            if (CurrentLevel == 5)
                {
                Targets = Mission_2_5;
                SpawnPlaceIndex = 16;
                }
            if (CurrentLevel == 6)
                {
                Targets = Mission_2_6;
                SpawnPlaceIndex = 17;
                }
            if (CurrentLevel == 7)
                {
                Targets = Mission_2_7;
                 SpawnPlaceIndex = 18;
                }
            if (CurrentLevel == 8)
                {
                Targets = Mission_2_8;
                SpawnPlaceIndex = 19;
                }
            if (CurrentLevel == 9)
                {
                Targets = Mission_2_9;
                SpawnPlaceIndex = 20;
                }
            }

    //Перемещаем кран
    Crane.transform.position = CraneSpawnPoints[SpawnPlaceIndex].position;
    Crane.transform.rotation = CraneSpawnPoints[SpawnPlaceIndex].rotation;

    //Выводим мост
    Targets[0].transform.parent.gameObject.SetActive(true);

    //Скрываем все детали миссии, кроме первой
    for (int i = 1; i < Targets.Length; i++) { Targets[i].SetActive(false); }
    // The loop above starts at 1, and target 0 is switched on afterwards. This way every other
    // piece starts hidden even if it was left active in the scene.
    Targets[0].SetActive(true);

    //Создаём болванку, которая будет видна, когда есть цель
    SinglePiece = Instantiate(Targets[0], Crane.transform.position, Targets[0].transform.rotation);

    //лаер новой цели, в настройках физики этот слой не сталкивается с положенными частями
    Targets[0].gameObject.layer = 14;

    //считаем смещение детали для корректного положения болванки
    Bounds b = SinglePiece.GetComponent<MeshFilter>().mesh.bounds;
    SinglePiece.transform.Translate(-b.center * 0.0075f, Space.Self);
    SinglePiece.transform.Translate(Crane.transform.up * 15 + Vector3.up * 2f, Space.World);

    Targets[0].GetComponent<Renderer>().material.mainTexture = RedTexture;

    //Указываем, что у данного элемента нет физики, то есть деталь не будет гнуться когда висит в воздухе
    Targets[0].GetComponent<Collider>().isTrigger = true;
    }

}
