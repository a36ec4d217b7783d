using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: lays the scene out as the editor would, and turns typed commands into the
/// touches, keys and hits that the engine would deliver.
/// </summary>
public class Scene
{
    /// <summary>
    /// Each new GameObject adds itself to Engine.Objects, so these field initialisers already place
    /// the objects in the scene before the constructor body runs.
    /// </summary>
    public GameObject Robot = new("Robot"), Enemy = new("Enemy"), Ball = new("Ball"), Car = new("Car"),
        Controls = new("Controls"), YouLose = new("YouLose"), Sword = new("sword"), OldSword = new("oldSword"),
        MainCamera = new("MainCamera"), CarCamera = new("CarCamera"), CameraTip = new("CameraTip");
    public Image RobotBar = new GameObject("RobotBar").AddComponent<Image>(), CarBar = new GameObject("CarBar").AddComponent<Image>();
    public CharacterScript Character;
    public CarScript CarScript;
    public CameraSwitchTransformer Cameras;
    public CarSpawn Spawner;

    public Scene()
    {
        Character = Robot.AddComponent<CharacterScript>();
        Robot.AddComponent<Animator>();
        Robot.AddComponent<Rigidbody>();
        Robot.AddComponent<AudioSource>();
        Enemy.AddComponent<Animator>();
        Enemy.AddComponent<EnemyScript>();
        Enemy.AddComponent<EnemyAnimationScript>();
        Character.en = Enemy;
        Character.HealthBar = RobotBar;
        Character.Controls = Controls;
        Character.YouLose = YouLose;
        Character.sword = Sword;
        Character.oldSword = OldSword;
        YouLose.SetActive(false);
        Sword.SetActive(false);

        var kick = Ball.AddComponent<AddForce>();
        Ball.AddComponent<Rigidbody>();
        kick.ch = Robot;
        kick.target = Robot.transform;

        var damage = Car.AddComponent<CarDamage>();
        CarScript = Car.AddComponent<CarScript>();
        Car.AddComponent<Rigidbody>();
        Car.AddComponent<AudioSource>();
        Car.AddComponent<ParticleSystem>();
        damage.target = Enemy.transform;
        damage.HealthBar = CarScript.HealthBar = CarBar;
        damage.Controls = Controls;
        damage.Youlose = CarScript.youLose = YouLose;

        Cameras = new GameObject("Cameras").AddComponent<CameraSwitchTransformer>();
        Cameras.MainCamera = MainCamera;
        Cameras.CarCamera = CarCamera;
        // Only the main camera is hidden, so the car camera is the one shown at start.
        MainCamera.SetActive(false);
        new GameObject("Tip").AddComponent<CarCameraInfoTip>().CameraTip = CameraTip;
        CameraTip.SetActive(false);

        Spawner = new GameObject("Spawner").AddComponent<CarSpawn>();
        // The spawn template is a bare object, and Instantiate names each copy CarPrefab(Clone),
        // which is the name SpawnedCars looks for.
        Spawner.car = new GameObject("CarPrefab");
        Spawner.spawnPoints = new[] { new GameObject("SpawnA").transform, new GameObject("SpawnB").transform };
        Spawner.spawnPoints[0].position = new Vector3(-10, 0, 20);
        Spawner.spawnPoints[1].position = new Vector3(10, 0, 20);
    }

    public GameObject[] SpawnedCars => Engine.Objects.Where(o => o.name == "CarPrefab(Clone)").ToArray();

    /// <summary>Runs one typed command, then plays one frame.</summary>
    public void Do(string line)
    {
        // Blank input gives an empty array, so FirstOrDefault yields null and the default branch
        // reports it without playing a frame. A missing argument throws IndexOutOfRangeException,
        // and a non-number throws from float.Parse, which uses the current culture.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "axis":
                ETCInput.SetAxis("Horizontal", float.Parse(word[1]));
                ETCInput.SetAxis("Vertical", float.Parse(word[2]));
                break;
            case "key":
                // The key is held for exactly one frame, so GetKeyDown is true during it; the
                // early return keeps the shared Engine.Frame below from playing a second frame.
                Input.Press(word[1]);
                Engine.Frame();
                Input.Release(word[1]);
                return;
            case "sword": Character.sworAttack(); break;
            case "dance": Character.dance(); break;
            case "kick": Character.KickAttack(); break;
            case "punch": Character.PunchAttack(); break;
            case "camera": Cameras.OnClick(); break;
            case "foot": Ball.SendMessage("OnTriggerEnter", Hit("Foot")); break;
            case "robot":
                var hit = Hit(word[1]);
                Robot.SendMessage("OnTriggerEnter", hit);
                Robot.SendMessage("OnCollisionEnter", new Collision { gameObject = hit.gameObject });
                break;
            case "car": Car.SendMessage("OnTriggerEnter", Hit(word[1])); break;
            case "cardamage": CarScript.CarDamage(float.Parse(word[1]), Vector3.zero); break;
            // Plays round(seconds / 0.02) frames, so wait 2.9 plays 145, and then returns so no
            // extra frame follows.
            case "wait": Engine.Run(float.Parse(word[1])); return;
            default:
                Console.WriteLine($"unknown command: {line}");
                return;
        }
        Engine.Frame();
    }

    /// <summary>
    /// Each call makes a fresh object with the given name and tag, which joins Engine.Objects and
    /// stays there.
    /// </summary>
    static Collider Hit(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    static string Shown(GameObject o) => o.activeSelf ? "on" : "off";

    public string Status()
    {
        var cars = SpawnedCars;
        // A null animator state and an empty car list both print as a dash.
        return $"t={Time.time:0.00} robot={Robot.GetComponent<Animator>().state ?? "-"} health={Character.currentHealth:0.##} " +
            $"bar={RobotBar.fillAmount:0.##} force={Robot.GetComponent<Rigidbody>().force} ball={Ball.GetComponent<Rigidbody>().force} " +
            $"carBar={CarBar.fillAmount:0.##} carForce={Car.GetComponent<Rigidbody>().force} camera={(MainCamera.activeSelf ? "main" : "car")} " +
            $"tip={Shown(CameraTip)} sword={Shown(Sword)} oldSword={Shown(OldSword)} controls={Shown(Controls)} youLose={Shown(YouLose)} " +
            $"timeScale={Time.timeScale} cars={cars.Length} last={cars.LastOrDefault()?.transform.position.ToString() ?? "-"}";
    }

    public static void Main()
    {
        var scene = new Scene();
        Engine.Frame();
        Console.WriteLine(scene.Status());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            scene.Do(line);
            Console.WriteLine(scene.Status());
        }
    }
}
