using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes the scripts load by build index, 0 the menu and 1 the game, from plain
/// GameObjects carrying the real scripts with their inspector fields set. Scene files are not
/// written; art is blank: empty textures and clips that are only a length.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Clearing first keeps the list at exactly two entries if Register is called again, so
        // Menu stays at index 0 and Game at index 1, the build indices the scripts load by.
        Host.Scenes.Clear();
        Host.Scenes.Add(Menu);
        Host.Scenes.Add(Game);
    }

    static void Menu()
    {
        // Its tag matches its name; the music sources are children of it, so they stay with it
        // wherever it goes.
        GameObject music = Make("backgroundSoundHandeler", tag: "backgroundSoundHandeler");
        music.AddComponent<dontDestroy>();
        var sound = music.AddComponent<controllBackgroundSound>();
        // Both tracks start at volume 0 with a 600-second clip, so nothing is heard until
        // something raises a source's volume.
        sound.mainMenue = Music("menuMusic", music);
        sound.InGame = Music("gameMusic", music);
        sound.maxVolume = 1;
        var form = music.AddComponent<openResponceform>();
        form.active = true;
        form.link = "https://example.com/feedback";

        Make("frameRate").AddComponent<setFrameRate>();
        var show = Make("showShip").AddComponent<showShip>();
        show.ShipDisplay = Make("shipDisplay");
        show.ShipDisplay.AddComponent<RawImage>();
        // Two blank textures, named in the same order as the ship0 and ship1 prefabs listed in the
        // game scene's spawnPlayer.
        show.ships.AddRange(new[] { new Texture { name = "ship0" }, new Texture { name = "ship1" } });
        Make("platform").AddComponent<rotatePlatform>();
        var start = Make("startButton").AddComponent<setSelectedShip>();
        start.m_Button = start.gameObject.AddComponent<Button>();
        start.m_Text = Make("loadingText").AddComponent<Text>();
        Make("linkButton").AddComponent<link>();
        Make("openLink").AddComponent<openLink>();
    }

    static void Game()
    {
        AudioClip bang = new AudioClip(1), ding = new AudioClip(0.5f);
        var audio = Make("audiomanager", tag: "audiomanager").AddComponent<audioManager>();
        audio.soundExplotion = bang;
        audio.soundTreasure = ding;
        audio.pitch = 1;
        audio.volume = 0.8f;
        audio.pitchVareation = 0.1f;
        audio.volumeVareation = 0.1f;
        // A bare tagged holder with only its Transform; enemyHolder below is the same but
        // untagged.
        Make("AmunitionPoolHolder", tag: "AmunitionPoolHolder");
        Make("enemyHolder");
        var loot = Make("treasureManagment").AddComponent<treasureManagment>();
        loot.monyDisplay = loot.gameObject.AddComponent<Text>();
        // The canvas starts disabled.
        Make("map-canvas").AddComponent<Canvas>().enabled = false;
        var bossBar = Make("bossHealth").AddComponent<Slider>();
        // Starts full at 10, the same number the kraken's krakenHealth is given.
        bossBar.maxValue = 10;
        bossBar.value = 10;

        // One cannonball prefab serves the player ships and the enemy alike; Instantiate only
        // swaps references that point inside the copied hierarchy, so every copy keeps pointing at
        // this same prefab.
        GameObject cannonball = Prefab("cannonball", "cannonBall");
        Body(cannonball, 0);
        Sphere(cannonball, 0.5f, false);
        cannonball.AddComponent<despawnCannonBall>();
        Make("spawnPlayer").AddComponent<spawnPlayer>().ships.AddRange(new[] { Ship("ship0", cannonball), Ship("ship1", cannonball) });

        // The start position uses the same Y 20 and Z -30 as the follow offsets set below.
        GameObject cam = Make("Main Camera", tag: "MainCamera", position: new Vector3(0, 20, -30));
        var camera = cam.AddComponent<Camera>();
        var follow = cam.AddComponent<CameraFolowPlayer>();
        follow.distanceToSpeed = new AnimationCurve(new Keyframe(0, 0), new Keyframe(100, 200));
        follow.cameraOfsetY = 20;
        follow.cameraOfsetZ = -30;
        var aim = cam.AddComponent<PointCamAtTarget>();
        aim.fowardOfset = 5;
        aim.rotationDamponing = 3;
        cam.AddComponent<CameraShaker>();
        var click = Make("testclicklovcationforchest").AddComponent<TestClickLocationForChest>();
        click.cam = camera;
        click.treasureManager = loot.gameObject;
        // The chest sound prefab shares the short ding clip with the treasure sound.
        click.ColectionSound = Sound("chestSound", ding);

        var quests = Make("questManager").AddComponent<Quests>();
        quests.destenationMarcker = Make("questMarker");
        quests.MinDistance = 160;
        quests.MaxDistance = 240;
        // Both the default and the current chance start at 4.
        quests.DefaultchanceToBeBoss = quests.chanceToBeBoss = 4;
        quests.incriseBossChanceStep = 1;
        quests.travleDistance = Make("travelText").AddComponent<Text>();
        quests.instructions = Make("instructionsText").AddComponent<Text>();

        var world = Make("world").AddComponent<World>();
        world.centername = "Player";
        world.QuestManager = quests.gameObject;
        world.renderDistance = 3;
        world.KrakinnBoss = Kraken();
        world.Quest = QuestPiece(Sound("questSound", ding));
        world.Water = Water(Enemy(cannonball), Chest());
        world.WaterBlockisland001 = Island("WaterBlockisland001");
        world.WaterBlockisland0011 = Island("WaterBlockisland0011");
        world.WaterBlockisland002 = Island("WaterBlockisland002");
        world.WaterBlockisland0021 = Island("WaterBlockisland0021");
        world.WaterBlockisland003 = Island("WaterBlockisland003");
        world.WaterBlockisland0031 = Island("WaterBlockisland0031");
        // Entries 0 and 1 only the quest forces; entry 5 is the piece at the origin.
        world.IgnoreChunksInList = 2;
        world.chunks.AddRange(new[] { "krackenBoss", "Quest", "Water", "WaterBlockisland001", "WaterBlockisland0011", "Water",
            "WaterBlockisland002", "WaterBlockisland0021", "WaterBlockisland003", "WaterBlockisland0031", "Water" });

        // The Slider sits on the same object as healthDisplay, and the green fill is a child of
        // it.
        var health = Make("healthBar").AddComponent<healthDisplay>();
        health.gameObject.AddComponent<Slider>();
        health.fill = Make("fill", health.gameObject);
        health.fill.AddComponent<Image>().color = new Color(0, 1, 0);
        Make("wheel").AddComponent<rotateWheel>();
        Make("steeringIndicator").AddComponent<stearingIndecator>();
        var track = Make("fingerTracker").AddComponent<trackFinget>();
        track.trackingSpeed = 2000;
        track.leftButton = Make("leftButton");
        track.leftButton.AddComponent<Button>();
        track.rightButton = Make("rightButton");
        track.rightButton.AddComponent<Button>();
        Make("lineMarker").AddComponent<lineMarcker>();
        Make("targetPointer").AddComponent<PointToMovmentTarget>();
        var pause = Make("pauseManager").AddComponent<pauseManager>();
        pause.pauseMenue = Make("pauseMenu");
        // The pause menu is built inactive.
        pause.pauseMenue.SetActive(false);
    }

    /// <summary>
    /// Builds one selectable player ship prefab, tagged "Player", which is the tag the enemy guns
    /// aim at.
    /// </summary>
    static GameObject Ship(string name, GameObject cannonball)
    {
        GameObject ship = Prefab(name, "Player");
        Body(ship, 1);
        Sphere(ship, 2, false);
        var sail = ship.AddComponent<AudioSource>();
        // A 600-second clip on a disabled source, so it stays silent until the source is enabled.
        sail.clip = new AudioClip(600);
        sail.enabled = false;
        var move = ship.AddComponent<movement>();
        // The model child is shared: healthScrypt.moddle below points at the same object.
        move.shipModdle = Make("model", ship);
        move.rotSpeed = 2;
        move.thrust = 10;
        var guns = Cannons(ship, cannonball, "enemy", 30);
        guns.lazerL = Make("lazerL", ship);
        guns.lazerR = Make("lazerR", ship);
        var health = ship.AddComponent<healthScrypt>();
        health.health = health.MaxHealth = 100;
        health.moddle = move.shipModdle;
        GameObject nearby = Make("nearby", ship);
        // Two trigger spheres around the ship: radius 40 for nearby and a wider 60 for release.
        Sphere(nearby, 40, true);
        nearby.AddComponent<getImportantObjectsNearby>();
        var lazer = nearby.AddComponent<showLazerWhenClose>();
        lazer.sightsGradiant = Make("sights", ship);
        lazer.sightsGradiant.AddComponent<MeshRenderer>().enabled = false;
        lazer.lazerlifeTime = 1;
        GameObject release = Make("release", ship);
        Sphere(release, 60, true);
        release.AddComponent<getRidImportantObjectsNearby>();
        return ship;
    }

    /// <summary>
    /// Builds the enemy prefab, tagged "enemy" to match the target string the player's guns are
    /// given.
    /// </summary>
    static GameObject Enemy(GameObject cannonball)
    {
        GameObject ship = Prefab("enemyShip", "enemy");
        Body(ship, 1);
        Sphere(ship, 2, false);
        var control = ship.AddComponent<Enemycontroler>();
        control.KillDistance = 300;
        control.speed = 6;
        control.distanceToShootFrom = 25;
        control.rotationSpeed = 3;
        control.aimOfsetDelay = 3;
        control.aimOfsetMax = 4;
        var health = ship.AddComponent<healthScrypt>();
        // Three health against the player's 100.
        health.health = health.MaxHealth = 3;
        health.moddle = Make("model", ship);
        health.sinkSpeed = -2;
        health.sinkDistance = 2;
        health.spreadLoot = 3;
        // Coins give 10 and a repair kit gives 20 with giveHealth set.
        health.treasure.AddRange(new[] { Loot("coins", false, 10), Loot("repairKit", true, 20) });
        // Enemy guns target "Player" with a detection distance of 25, against the player's 30, and
        // ignore player input.
        Cannons(ship, cannonball, "Player", 25).ignorePlayerInput = true;
        return ship;
    }

    /// <summary>
    /// Adds the gun script with one gun on each side, 3 units to the left and right of the ship's
    /// centre, and a ray origin child; target is the tag the guns look for and range is the
    /// detection distance.
    /// </summary>
    static fireing Cannons(GameObject ship, GameObject cannonball, string target, int range)
    {
        var guns = ship.AddComponent<fireing>();
        guns.ship = ship;
        guns.target = target;
        guns.cannonball = cannonball;
        guns.shotRayLocation = Make("rayOrigin", ship);
        guns.RayCount = 3;
        guns.raySpacing = 2;
        guns.shotDetectionDistance = range;
        guns.shotDelay = 3;
        guns.cannonThrust = 1500;
        guns.gunsL.Add(Make("gunL", ship, position: new Vector3(-3, 0, 0)));
        guns.gunsR.Add(Make("gunR", ship, position: new Vector3(3, 0, 0)));
        return guns;
    }

    static GameObject Loot(string name, bool giveHealth, int value)
    {
        // Loot keeps the default "Untagged" tag; its trigger sphere has radius 8.
        GameObject loot = Prefab(name);
        Sphere(loot, 8, true);
        var pickup = loot.AddComponent<collectable>();
        pickup.giveHealth = giveHealth;
        pickup.value = value;
        pickup.magnetSpeed = 0.5f;
        var life = loot.AddComponent<despawnTreasure>();
        life.lifeTime = 30;
        life.lifeTimeVareation = 2;
        return loot;
    }

    static GameObject Chest()
    {
        // The chest has no script, only the "Chest" tag and a solid sphere of radius 2; placing it
        // is up to spawnChest on each Water piece.
        GameObject chest = Prefab("chest", "Chest");
        Sphere(chest, 2, false);
        return chest;
    }

    static GameObject Water(GameObject enemy, GameObject chest)
    {
        // Every Water piece copied from this prefab refers to the same enemy and chest prefabs.
        GameObject water = Piece("Water");
        var ships = water.AddComponent<spawnEnemies>();
        ships.enemies.Add(enemy);
        ships.chanceToHaveEnemie = 3;
        ships.NumberOfShipsToSpawn = 1;
        ships.ShipMaxDistance = 20;
        var chests = water.AddComponent<spawnChest>();
        chests.chest = chest;
        chests.chestMaxDistance = 15;
        chests.chestSpawnRarity = 4;
        return water;
    }

    static GameObject Island(string name)
    {
        GameObject piece = Piece(name);
        // Each island piece is only an empty child offset to (20, 0, 20), with nothing on it.
        Make("island", piece, position: new Vector3(20, 0, 20));
        return piece;
    }

    static GameObject QuestPiece(GameObject questSound)
    {
        GameObject piece = Piece("Quest");
        GameObject bottle = Make("bottle", piece, position: new Vector3(20, 0, 20));
        // The bottle is inactive before its trigger and giveQuest are added; spawnBottle on the
        // piece holds the reference to it.
        bottle.SetActive(false);
        piece.AddComponent<spawnBottle>().bottle = bottle;
        Sphere(bottle, 3, true);
        bottle.AddComponent<giveQuest>().newQuestSound = questSound;
        return piece;
    }

    static GameObject Kraken()
    {
        // Built through Piece, so the kraken is also a Chunk prefab that starts inactive.
        GameObject kraken = Piece("kraken");
        Sphere(kraken, 6, true);
        var health = kraken.AddComponent<krakenHealth>();
        health.anim = kraken.AddComponent<Animator>();
        health.health = 10;
        kraken.AddComponent<KrakenlookAtPlayer>();
        kraken.AddComponent<tenticleManager>();
        var control = kraken.AddComponent<krakenControler>();
        for (int i = 0; i < 3; i++)
        {
            // Tentacle i sits at x = i*15 - 15, so the three are at -15, 0 and 15, all 12 units
            // ahead.
            GameObject tentacle = Make("tentacle" + i, kraken, position: new Vector3(i * 15 - 15, 0, 12));
            Sphere(tentacle, 20, true);
            tentacle.AddComponent<krakenTentHealth>();
            var arm = tentacle.AddComponent<tentacleControler>();
            arm.krakenHead = arm.tentacleManager = kraken;
            arm.distanceToAtack = 30;
            arm.movementSpeed = 0.2f;
            arm.changePositonDelay = 2;
            arm.movmentAmount = 3;
            arm.surfaceSpeed = 0.5f;
            arm.tenticleY = -80;
            // The stabbing child starts at y -80, the same depth as tenticleY.
            arm.staber = Make("staber", tentacle, position: new Vector3(0, -80, 0));
            Sphere(arm.staber, 2, true);
            arm.staber.AddComponent<tentAtack>();
            arm.staber.AddComponent<tentHit>();
            // A small solid collider tagged "krakenArm" one unit above each stabbing point.
            Sphere(Make("krakenArm", arm.staber, "krakenArm", new Vector3(0, 1, 0)), 1, false);
            // Tentacles are listed in the order they are built, 0 to 2.
            control.tenticle.Add(tentacle);
        }
        return kraken;
    }

    static GameObject Piece(string name)
    {
        GameObject piece = Prefab(name);
        piece.AddComponent<Chunk>();
        // Pieces are kept inactive, and Instantiate copies the active flag, so every copy starts
        // inactive too.
        piece.SetActive(false);
        return piece;
    }

    static GameObject Sound(string name, AudioClip clip)
    {
        GameObject sound = Prefab(name);
        sound.AddComponent<AudioSource>().clip = clip;
        // The clip plays on enable, because AudioSource starts with playOnAwake set.
        sound.AddComponent<destroySoundOnEnd>();
        return sound;
    }

    static AudioSource Music(string name, GameObject parent)
    {
        var music = Make(name, parent).AddComponent<AudioSource>();
        music.clip = new AudioClip(600);
        music.volume = 0;
        return music;
    }

    /// <summary>
    /// Tag goes through Make, and the object is then marked as a prefab.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged") => Host.Prefab(Make(name, tag: tag));

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", Vector3 position = default)
    {
        var go = new GameObject(name) { tag = tag };
        // The parent is set before localPosition, so position is relative to the parent; with no
        // parent it is the world position, (0,0,0) by default.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>
    /// Drag is 0 for cannonballs and 1 for ships.
    /// </summary>
    static void Body(GameObject go, float drag) => go.AddComponent<Rigidbody>().drag = drag;

    static void Sphere(GameObject go, float radius, bool trigger)
    {
        var sphere = go.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
    }
}
