// Does Unity's part: builds the scenes, runs a frame a line of stdin, loads scenes.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Load must run before State or Frame, because State reads the audio sources that Load creates;
/// State reads the player only when the scene is level 1.
/// </summary>
public static class Program
{
    private static int scene;
    private static GameObject player;
    private static Text pesoText;
    private static AudioSource musicSource, sfxSource;

    public static void Main()
    {
        Load(0);
        Console.WriteLine(State());
        while (Console.ReadLine() is { } line)
        {
            Console.WriteLine(Frame(line));
        }
    }

    // Replaces the scene and calls Start on every script, the player's first.
    public static void Load(int index)
    {
        scene = index;
        // This clears the pending request so that a LoadScene from the frame that caused this load
        // is not loaded again on the next frame.
        SceneManager.requested = null;
        // The old scene's objects are dropped. Each GameObject built after this joins live through
        // its constructor, in creation order, and Send reaches them in that order.
        GameObject.live.Clear();
        if (index == 1)
        {
            // Bit 8 matches the floor's layer 8 below, so ground casts with this mask see only the
            // floor.
            var ground = new LayerMask { value = 1 << 8 };
            var box = (player = new GameObject { tag = "Player" }).AddComponent<BoxCollider2D>();
            // A centre of 0.5 and a height of 1 put the box's bottom at y 0, which is the top of
            // the floor built below (centre -0.5, height 1).
            box.bounds = new Bounds(new Vector2(0, 0.5f), new Vector2(1, 1));
            Add<PlayerController>(player, "groundLayer", ground, "collider2d", box, "rigidBody2d", player.AddComponent<Rigidbody2D>(),
                "pesoText", pesoText = new GameObject().AddComponent<Text>());
            Add<AnimationHandler>(player, "groundLayer", ground, "collider2d", box, "animator", player.AddComponent<Animator>(),
                "spriteRenderer", player.AddComponent<SpriteRenderer>());
            new GameObject { layer = 8 }.AddComponent<BoxCollider2D>().bounds = new Bounds(new Vector2(0, -0.5f), new Vector2(100, 1));
            // These trigger objects sit on layer 0, outside the ground mask, so casts never hit
            // them. They are reached only by the touch and leave words in Frame.
            foreach (var tag in new[] { "Peso", "Peso", "Escada", "Morte", "Finish" })
            {
                new GameObject { tag = tag }.AddComponent<BoxCollider2D>();
            }
            // The last object built is the Finish one, so its LevelMove goes to scene 0, the menu.
            Add<LevelMove>(GameObject.live.Last(), "sceneIndexToLoad", 0);
        }
        else
        {
            new GameObject().AddComponent<MenuController>();
        }
        // This object is built in both scenes and built last, so its Start runs after every other
        // script's. State reads the two sources kept here and prints the clip names.
        var sounds = new GameObject();
        Add<SoundsManager>(sounds, "musicSource", musicSource = sounds.AddComponent<AudioSource>(), "sfxSource", sfxSource = sounds.AddComponent<AudioSource>(),
            "backgroundMusic", new AudioClip { name = "music" }, "deathSound", new AudioClip { name = "death" }, "winSound", new AudioClip { name = "win" });
        Send("Start");
    }

    public static string Frame(string line)
    {
        var words = line.Split(' ');
        // A fixed step of 0.02 s for both Update and FixedUpdate keeps the results repeatable.
        Time.deltaTime = 0.02f;
        // When both left and right appear, left wins.
        Input.horizontal = words.Contains("left") ? -1 : words.Contains("right") ? 1 : 0;
        Input.jumpDown = words.Contains("jump");
        Input.jumpUp = words.Contains("release");
        Input.w = words.Contains("w");
        // Any non-empty line counts as a key press, even one with no known word.
        Input.anyKey = line != "";
        if (words.Contains("air") || words.Contains("ground"))
        {
            // air lifts the box's bottom to y 2, two units above the floor top, and ground puts it
            // back at y 0.
            player?.GetComponent<BoxCollider2D>().bounds.center.y = words.Contains("air") ? 2.5f : 0.5f;
        }
        // Each word that follows touch or leave names a tag. The first live object with that tag,
        // such as the first of the two Peso objects, gets the trigger call with the player's
        // collider, and the player gets the same call with that object's collider.
        for (int i = 1; i < words.Length; i++)
        {
            var other = GameObject.live.FirstOrDefault(g => g.tag == words[i]);
            var message = words[i - 1] == "touch" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
            if (other != null && words[i - 1] is "touch" or "leave")
            {
                player?.SendMessage(message, other.GetComponent<Collider2D>());
                other.SendMessage(message, player?.GetComponent<Collider2D>());
            }
        }
        // Update runs on every object before any FixedUpdate, and each runs once per frame.
        Send("Update");
        Send("FixedUpdate");
        // A load requested during the frame happens only after both passes, so the returned state
        // already shows the new scene.
        if (SceneManager.requested is int next)
        {
            Load(next);
        }
        return State();
    }

    public static string State()
    {
        // For example, music playing plus the death clip on the sfx source gives
        // sounds=music,death, and with nothing playing the result is sounds=.
        var sounds = "sounds=" + (musicSource.isPlaying ? "music" : "") + (sfxSource.isPlaying ? "," + sfxSource.clip.name : "");
        if (scene == 0)
        {
            return "scene=0 " + sounds;
        }
        var v = player.GetComponent<Rigidbody2D>().velocity;
        // Only the bools that are true are listed, always in this fixed order.
        var anim = new[] { "Transformed", "IsGrounded", "IsRunning", "Jump" }.Where(player.GetComponent<Animator>().GetBool);
        // The invariant culture keeps decimals written with a dot whatever the machine's locale.
        return FormattableString.Invariant(
            $"scene=1 velocity={v.x},{v.y} pesos={pesoText.text} flipX={player.GetComponent<SpriteRenderer>().flipX} anim={string.Join(",", anim)} {sounds}");
    }

    /// <summary>
    /// This iterates a copy, so objects destroyed during the pass do not break the enumeration, and
    /// objects created during it miss this message.
    /// </summary>
    private static void Send(string methodName) => GameObject.live.ToList().ForEach(g => g.SendMessage(methodName));

    // Sets [SerializeField] fields, as Unity's serializer does.
    private static void Add<T>(GameObject gameObject, params object[] fields) where T : Component, new()
    {
        var component = gameObject.AddComponent<T>();
        // fields alternates names and values. An odd count runs past the end of the array, and a
        // name that is not a non-public instance field of T makes GetField return null, so
        // SetValue throws.
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
    }
}
