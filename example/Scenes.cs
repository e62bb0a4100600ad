// The example host's scenes, built in code as the engine would load them: 0 is the main menu, 1 and
// 2 the driving level. Textures are blank placeholders named after their role.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Load calls the builder for an index; 1 and 2 share one builder, so both levels are built
    /// alike.
    /// </summary>
    public static void Register()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Level;
        Engine.scenes[2] = Level;
    }

    /// <summary>
    /// Only the name is set, so the GUI record shows each texture by role, as "texture play" or
    /// "button quit".
    /// </summary>
    static Texture2D Art(string role) => new Texture2D { name = role };

    /// <summary>
    /// Returns the same object, so creating, placing and adding a component fit in one expression.
    /// </summary>
    static GameObject Place(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    // A 100 px square screen image centred at a fraction of the screen.
    static GUITexture Picture(string name, float x, float y)
    {
        GUITexture picture = Place(new GameObject(name), x, y, 0).AddComponent<GUITexture>();
        picture.pixelInset = new Rect(-50, -50, 100, 100);
        return picture;
    }

    static void Menu()
    {
        GameObject menu = new GameObject("Menu");
        anaMenu buttons = menu.AddComponent<anaMenu>();
        buttons.playTexture = Art("play");
        buttons.moreGamesTexture = Art("moreGames");
        buttons.quitTexture = Art("quit");
        loading indicator = menu.AddComponent<loading>();
        indicator.loadingTexture = Art("loading");
        indicator.bolumX = 2;
        indicator.bolumY = 4;
    }

    static CarControl Car(string name, float x, string tag)
    {
        GameObject car = Place(new GameObject(name) { tag = tag }, x, 0, 0);
        car.AddComponent<Rigidbody>();
        car.AddComponent<CarSettings>();
        car.AddComponent<CarCameras>().CameraLookAtPoint = car.transform;
        car.AddComponent<CarDamage>();
        return car.AddComponent<CarControl>();
    }

    static GameObject Traffic(string name, float x, float z, bool inScene = true)
    {
        // With inScene false the object stays out of Engine.objects, so its scripts get no
        // messages and Find cannot see it until Instantiate copies it in.
        GameObject traffic = Place(new GameObject(name, inScene) { tag = "engel" }, x, 0, z);
        traffic.AddComponent<Rigidbody>();
        traffic.AddComponent<arabaYurut>();
        traffic.AddComponent<makasBonus>();
        return traffic;
    }

    /// <summary>
    /// Scripts get Awake, Start and each later message in the order their objects and components
    /// are added here, so the components of Car come before those of MAIN.
    /// </summary>
    static void Level()
    {
        CarControl car = Car("Car", 115, "car");
        // Only the first car carries the "car" tag, so FindWithTag("car") finds it and never this
        // one.
        CarControl parked = Car("Car2", 140, "Untagged");
        CameraControl camera = new GameObject("Main Camera").AddComponent<CameraControl>();
        Light light = new GameObject("Light").AddComponent<Light>();
        // Placed one unit above the car's start at x 115.
        GameObject payload = Place(new GameObject("Load"), 115, 1, 0);
        payload.AddComponent<Rigidbody>();
        GUITexture money = Picture("Money", 0.5f, 0.5f);
        GameObject best = Picture("BestScore", 0.5f, 0.5f).gameObject;

        GameObject main = new GameObject("MAIN");
        CarMain carMain = main.AddComponent<CarMain>();
        carMain.Cars = new[] { car, parked };
        carMain.MainCamera = camera;
        carMain.MainLight = light;
        carMain.Payload = payload.rigidbody;
        pauseMenu pause = main.AddComponent<pauseMenu>();
        pause.resume = Art("resume");
        pause.restart = Art("restart");
        pause.MainMenu = Art("mainMenu");
        pause.GameOver = Art("gameOver");
        pause.NextLevel = Art("nextLevel");
        // Three 427 x 120 px buttons, one under another, from (427, 240).
        pause.KoordinatX = pause.KoordinatY = pause.BolumX = 1.5f;
        pause.BolumY = 1.2f;
        pause.X = 0.35f;
        pause.Y = 0.1f;
        pause.XL = 0.3f;
        pause.YL = 0.1f;
        pause.leveller = new int[3];
        pause.bestScoreArkaplan = best;
        pause.paraBonus = money.gameObject;
        main.AddComponent<CarTelemetry>();
        sürekliAraba spawner = main.AddComponent<sürekliAraba>();
        // Six traffic prefabs kept out of the scene, one for each spawner field.
        GameObject[] prefabs = Enumerable.Range(0, 6).Select(i => Traffic("Prefab" + i, 0, 0, false)).ToArray();
        spawner.clone = prefabs[0];
        spawner.clone1 = prefabs[1];
        spawner.clone2 = prefabs[2];
        spawner.clone3 = prefabs[3];
        spawner.clone4 = prefabs[4];
        spawner.clone5 = prefabs[5];

        ileriGit pedals = new GameObject("Pedals").AddComponent<ileriGit>();
        // With a 1280 x 720 screen this button's HitTest area runs from x 1127.6 to 1227.6 and y
        // 58 to 158 (0.92 x 1280 - 50 and 0.15 x 720 - 50).
        pedals.ileriTextures = Picture("Gas", 0.92f, 0.15f);
        pedals.geriTextures = Picture("Back", 0.8f, 0.15f);
        new GameObject("Wheel").AddComponent<direksiyon>().direksiyonTexture = Art("wheel");
        GameObject timer = new GameObject("Timer");
        sayac countdown = timer.AddComponent<sayac>();
        // The countdown writes to a GUIText on its own object, which the show command prints as
        // text Timer.
        countdown.Yazdir = timer.AddComponent<GUIText>();
        countdown.Baslangic = 120;
        new GameObject("Traffic").AddComponent<arabaOlustur>().araba1 =
            new[] { Traffic("Traffic1", 117, 200), Traffic("Traffic2", 110, 300), Traffic("Traffic3", 124, 400) };
        // The wall sits at z -25, while the car starts at z 0.
        GameObject wall = Place(new GameObject("Wall"), 115, 0, -25);
        wall.AddComponent<arkaDuvar>().araba = car.gameObject;
        wall.AddComponent<arabaSil>().Para1 = money;
        GUITexture bonus = Picture("Bonus", 0.5f, 0.7f);
        // The effect script gets the GUITexture of its own object.
        bonus.gameObject.AddComponent<textureEffect>().Texture1 = bonus;
        new GameObject("Ads").AddComponent<reklamkontrol>();
    }
}
