// The example host's scenes: builds each scene's objects in code, as the scene file would in Unity
// (the scene files are not in the project). Each clip is an AudioClip named after its field.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the example scenes in code. Load resets the engine, registers Build as SceneManager's
/// builder so that a script's LoadScene rebuilds through it at the end of that frame, then builds
/// the named scene; an unknown name throws ArgumentException. Obj creates an active object at y 1
/// by default. Box adds a collider whose size is the localScale it sets, and Add fills each public
/// AudioClip field with a 0.1 s clip named after the field. Prefabs come from Engine.Prefab,
/// outside the scene, and script fields are wired before any frame runs, so every Start sees them.
/// </summary>
public static class Scenes
{
    public static string Current;

    /// <summary>Starts afresh at the named scene; the scripts' own LoadScene calls come back to Build.</summary>
    public static void Load(string name)
    {
        Engine.Reset();
        SceneManager.builder = Build;
        Build(name);
    }

    static void Build(string name)
    {
        Current = name;
        if (name == "Historia") Historia();
        else if (name == "Flappy") Flappy();
        else if (name == "Finish") Finish();
        else if (name == "Laser") Laser();
        else throw new System.ArgumentException("no scene " + name);
    }

    static GameObject Obj(string name, float x = 0, float y = 1, float z = 0, string tag = "Untagged") =>
        new GameObject(name) { tag = tag, transform = { position = new Vector3(x, y, z) } };

    static GameObject Box(GameObject o, float sx = 1, float sy = 1, float sz = 1)
    {
        o.AddComponent<BoxCollider>();
        o.transform.localScale = new Vector3(sx, sy, sz);
        return o;
    }

    static T Add<T>(GameObject o) where T : Component
    {
        var c = o.AddComponent<T>();
        foreach (var f in typeof(T).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name, length = 0.1f });
        return c;
    }

    static GameObject Wall(string name, float x, float z, float sx, float sz)
    {
        var o = Box(Obj(name, x, 1, z), sx, 2, sz);
        Add<AudioSource>(o);
        return o;
    }

    static void Historia()
    {
        var cam = Obj("Main Camera", 0, 10, 0);
        Add<Camera>(cam);
        Add<GiraCamara>(cam);
        var historia = Obj("Historia");
        var text = Add<Text>(historia);
        Add<AnimaLetras>(historia);
        Add<Historia>(historia).mensajeText = text;
        Add<IniciarJuego>(Obj("Boton"));
        var piezas = Add<MensajesPiezas>(Obj("Piezas"));
        piezas.parte1 = Obj("Parte1", -2);
        piezas.parte2 = Obj("Parte2", -1);
        piezas.parte3 = Obj("Parte3", 0);
        piezas.parte4 = Obj("Parte4", 1);
        piezas.parte5 = Obj("Parte5", 2);
        var musica = Obj("Musica");
        Add<AudioSource>(musica);
        Add<MusicManager>(musica);
        Add<BannerWrapper>(Obj("Banner"));
    }

    static void Flappy()
    {
        var chispas = Engine.Prefab("Chispas");
        var chispasWinner = Engine.Prefab("ChispasWinner");
        var mancha = Engine.Prefab("Mancha");
        var cajas = Box(Engine.Prefab("Cajas"));
        cajas.tag = "Cajas";
        Add<Rigidbody>(cajas).drag = 2;
        Add<ColisionCajas>(cajas);

        var cam = Obj("Main Camera", 0, 10, 0);
        Add<Camera>(cam);
        Add<LineRenderer>(cam).enabled = false;
        Add<AudioSource>(cam);
        var rayos = Add<RaycastObjetos>(cam);
        Add<RaycastCajas>(cam).cajas = cajas;
        var emisor = Obj("Emisor", 0, 1, -7);
        Box(Obj("Piso", 0, 0, 0), 16, 1, 16);
        Add<ColisionPared>(Wall("Pared", 8, 0, 1, 16)).textura = mancha;
        Add<ColisionPared2>(Wall("Pared2", 0, 8, 16, 1)).textura = mancha;
        Add<ColisionPared3>(Wall("Pared3", -8, 0, 1, 16)).textura = mancha;
        Add<ColisionPared4>(Wall("Pared4", 0, -8, 16, 1)).textura = mancha;

        var heart = Box(Obj("Heart", 2, 1, 2, "Heart"));
        Add<Rigidbody>(heart).drag = 2;
        Add<AudioSource>(heart);
        Add<Animator>(heart);
        Add<AnimacionHeart>(heart);
        var cubo = Add<CuboMensajes>(heart);
        Add<ColisionHeart>(heart);
        var brain = Box(Obj("Brain", -5, 1, -5, "Brain"));
        Add<NavMeshAgent>(brain);
        Add<AudioSource>(brain);
        Add<Animator>(brain);
        Add<AnimacionMano>(brain);
        var agente = Add<Agente>(brain);
        cubo.brain = brain;
        cubo.heartAnimacion = heart;

        var chat = Obj("Chat", -6, 1, 9);
        var chatText = Add<Text>(chat);
        Add<ChatBrain>(chat).chat = chatText;
        var letras = Obj("Letras", 0, 1, 10);
        var letrasText = Add<Text>(letras);
        Add<AnimaLetras>(letras);
        Add<Letras>(letras).mensajeText = letrasText;
        var barra = Add<Image>(Obj("Barra", 6, 1, 9));
        var win = Obj("Win", 0, 2, 0);
        Box(Obj("Rojo", -4, 1, 4));
        Box(Obj("Cajas", 4, 1, -4, "Cajas"));
        Add<BannerBat>(Obj("Banner", 0, 1, -10));

        rayos.chispas = chispas;
        rayos.chispasWinner = agente.chispasWinner = chispasWinner;
        rayos.emisorLaser = emisor;
        rayos.spriteWin = agente.spriteWin = win;
        rayos.chat = agente.chat = chat;
        rayos.heart = agente.heart = heart;
        rayos.barraHeart = agente.barraHeart = barra;
        agente.target = heart.transform;
        agente.brainAnimacion = brain;
    }

    static void Finish()
    {
        Add<Camera>(Obj("Main Camera", 0, 10, 0));
        var letras = Obj("Letras");
        var text = Add<Text>(letras);
        Add<AnimaLetras>(letras);
        Add<LetrasFinish>(letras).mensajeText = text;
        var cubo = Engine.Prefab("Cubo");
        Add<Renderer>(cubo);
        Add<CascadaGenerador>(Obj("Cascada", 0, 5, 0)).cubo = cubo;
        Add<BannerIntesticial>(Obj("Banner", 0, 1, -10));
    }

    static void Laser()
    {
        var cam = Obj("Main Camera", 0, 10, 0);
        Add<Camera>(cam);
        Add<AudioSource>(cam);
        var explosion = Engine.Prefab("Explosion");
        Add<RaycastPlayer>(cam).explosion = explosion;
        Box(Obj("Piso", 0, 0, 0), 16, 1, 16);
        var player = Box(Obj("Player", 0, 1, -5));
        Add<AudioSource>(player);
        Add<LineRenderer>(player).enabled = false;
        var rayo = Add<RayoExplota>(player);
        rayo.emisorLaser = Obj("EmisorLaser", 0, 1, -4);
        rayo.emisorPelota = Obj("EmisorPelota", 1, 1, -4);
        rayo.targetLaser = Obj("MiraLaser", 0, 1, 0);
        rayo.targetPelota = Obj("MiraPelota", 1, 1, -2);
        rayo.explosion = explosion;
        rayo.chispas = Engine.Prefab("Chispas");
        rayo.pelota = Engine.Prefab("Pelota");
        Add<Rigidbody>(rayo.pelota);
        Box(Obj("Enemigo", 0, 1, 3, "Enemigo"));
        Box(Obj("Enemigo", 4, 1, 3, "Enemigo"));
        var robot = Box(Obj("Robot", -6, 1, 5));
        Add<NavMeshAgent>(robot);
        Add<AudioSource>(robot);
        Add<AgenteLaser>(robot).target = player.transform;
        var perro = Obj("Perro", 6, 1, 5);
        Add<NavMeshAgent>(perro);
        Add<PerroBuscaPlayer>(perro).target = player.transform;
        Add<BannerLaser>(Obj("Banner", 0, 1, -10));
    }
}
