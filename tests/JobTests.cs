/*
 * Drives the four scenes frame by frame and checks what the game scripts do: typed text, clips
 * recorded in AudioSource.played, animator states, positions, scene changes and ad visibility.
 * AudioSource.played is one static list shared by every scene, so tests clear it before checking
 * that a sound was or was not played. Frame counts follow from Engine.Run, which rounds seconds to
 * frames of 0.02 s.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class HistoriaTests
{
    [Fact]
    public void StoryTypesTwoLettersATickWithKeySoundsThenStaysWhole()
    {
        Scenes.Load("Historia");
        Engine.Run(0.12f); // five frames of 0.02 s add up to just under 0.1, so a tick takes six
        Assert.Equal("He", C<Text>("Historia").text);
        Assert.True(Played("audioTecla"));
        Engine.Run(0.12f);
        Assert.Equal("Hell", C<Text>("Historia").text);
        // Run(11) is 550 frames, enough for the whole 174-character text. Clearing the played list
        // then lets the last check show that no key sound follows once typing has stopped.
        Engine.Run(11);
        var whole = C<Text>("Historia").text;
        Assert.Equal(174, whole.Length);
        AudioSource.played.Clear();
        Engine.Run(1);
        Assert.Equal(whole, C<Text>("Historia").text);
        Assert.False(Played("audioTecla"));
    }

    [Fact]
    public void BotonLoadsFlappy()
    {
        Start("Historia");
        Send("Boton", "Iniciar");
        Assert.Equal("Flappy", Scenes.Current);
        Assert.Null(O("Historia"));
        Assert.NotNull(O("Heart"));
    }

    [Fact]
    public void PiecesToggleCameraTurnsMusicSilentUntilAsked()
    {
        Scenes.Load("Historia");
        Engine.Run(1);
        // Run(1) is fifty frames, since 1 / 0.02f rounds to 50, and Start and Update both run in
        // the first frame.
        Assert.Equal(15f, C<Transform>("Main Camera").eulerAngles.y, 2);
        foreach (var i in Enumerable.Range(1, 5))
        {
            // Each piece gets the same message twice: the first must remove Parte i from the
            // active objects and the second must bring it back.
            Send("Piezas", "ControlPieza" + i);
            Assert.Null(O("Parte" + i));
            Send("Piezas", "ControlPieza" + i);
            Assert.NotNull(O("Parte" + i));
        }
        var musica = C<AudioSource>("Musica");
        Assert.False(musica.isPlaying);
        Send("Musica", "PlayNeblinaSound");
        Assert.True(musica.isPlaying && musica.loop && Played("neblinaSound"));
        Send("Musica", "DetieneMusica");
        Assert.False(musica.isPlaying);
    }
}

public class FlappyTests
{
    [Fact]
    public void LetrasTypesOneLetterATick()
    {
        Start("Flappy");
        // Run(0.1f) is five frames, whose times add to just under 0.1, and one letter is expected;
        // six frames more bring the second.
        Engine.Run(0.1f);
        Assert.Equal("O", C<Text>("Letras").text);
        Engine.Run(0.12f);
        Assert.Equal("Ok", C<Text>("Letras").text);
    }

    [Fact]
    public void BrainHitsKnocksAndAloneWinsTheGame()
    {
        Start("Flappy");
        // At the moment of the brain's hit animation it must be within 2 units of Heart, the chat
        // must have changed, and one hit must have cut the bar from 1 to 0.98.
        Until(() => C<Animator>("Brain").state == "brain golpea");
        Assert.True(Vector3.Distance(O("Brain").transform.position, O("Heart").transform.position) <= 2);
        Assert.NotEqual("Time to work!", C<Text>("Chat").text);
        Assert.Equal(0.98f, O("Barra").transform.localScale.x, 3);
        Until(() => C<Animator>("Heart").state == "Salto");
        Assert.Contains(C<CuboMensajes>("Heart").golpeSound, AudioSource.played);
        Assert.Equal("brain camina", C<Animator>("Brain").state);
        Assert.True(C<Rigidbody>("Heart").velocity.magnitude > 10);

        // Times after the win are measured from the value returned here: the Win sprite must
        // follow about 2 later and Finish about 5 later, each equal once xUnit rounds both to one
        // decimal place.
        var won = Until(() => Played("sonidoWin"), 600);
        Assert.Equal(0f, O("Barra").transform.localScale.x);
        Assert.True(Vector3.Distance(O("Heart").transform.position, O("ChispasWinner(Clone)").transform.position) < 1);
        Assert.Equal(2f, Until(() => O("Win") != null) - won, 1);
        Assert.Equal(0f, O("Barra").transform.localScale.x); // hits after the win leave the bar empty
        Assert.Equal(5f, Until(() => Scenes.Current == "Finish") - won, 1);
        // Exactly one sonidoWin must be among the recorded clips, so the win sound does not repeat
        // up to the loading of Finish.
        Assert.Single(AudioSource.played, c => c.name == "sonidoWin");
    }

    [Fact]
    public void ClickOnHeartShootsItCratesBreakAndAfterWinClicksDoNothing()
    {
        Start("Flappy");
        Click(2, 2);
        var laser = C<LineRenderer>("Main Camera");
        Assert.True(laser.enabled);
        Assert.Equal(O("Emisor").transform.position, laser.GetPosition(0));
        // The end point is a straight-down ray from the camera at (2, 10, 2) meeting Heart's top
        // face at y 1 + 0.5, above Piso's top at 0.5.
        Assert.Equal(new Vector3(2, 1.5f, 2), laser.GetPosition(1));
        Assert.NotNull(O("Chispas(Clone)"));
        Assert.True(Played("sonidoLaser") && C<Animator>("Heart").state == "Salto");
        // One laser hit costs the bar the same 0.02 as a brain hit, and Heart is knocked along +z
        // faster than 10.
        Assert.Equal(0.98f, O("Barra").transform.localScale.x, 3);
        Assert.True(C<Rigidbody>("Heart").velocity.z > 10);
        Engine.Run(0.1f);
        Assert.False(laser.enabled);

        Until(() => C<Animator>("Brain").state == "brain golpea");
        // With the brain frozen by speed 0 and moved away to (-6, 1, -6), a shot at Heart must
        // switch the brain from its hit animation back to walking.
        C<UnityEngine.AI.NavMeshAgent>("Brain").speed = 0;
        O("Brain").transform.position = new Vector3(-6, 1, -6);
        Click(O("Heart").transform.position.x, O("Heart").transform.position.z);
        Assert.Equal("brain camina", C<Animator>("Brain").state);

        // (4, -4) is where the static Cajas box stands, and a click there must remove it.
        Click(4, -4);
        Assert.Null(O("Cajas"));

        // With the brain switched off, Heart is shot until the win sound plays. After five more
        // frames, a further click must neither draw the laser nor play sonidoLaser.
        O("Brain").SetActive(false);
        while (!Played("sonidoWin"))
            Click(O("Heart").transform.position.x, O("Heart").transform.position.z);
        Engine.Run(0.1f);
        AudioSource.played.Clear();
        Click(O("Heart").transform.position.x, O("Heart").transform.position.z);
        Assert.False(laser.enabled || Played("sonidoLaser"));
    }

    [Fact]
    public void ClickOnPisoDropsACrateThatTheBrainKnocksAway()
    {
        Start("Flappy");
        // The downward ray meets Piso's top face at y 0 + 1 / 2, so the crate must land at (-3,
        // 0.5, -3). The bar stays full, and sonidoLaser is recorded twice.
        Click(-3, -3);
        Assert.Equal(1f, O("Barra").transform.localScale.x);
        Assert.Equal(2, AudioSource.played.Count(c => c.name == "sonidoLaser"));
        var crate = O("Cajas(Clone)");
        Assert.Equal(new Vector3(-3, 0.5f, -3), crate.transform.position);
        // The brain starts at (-5, 1, -5), so its push must carry the crate toward +x and +z. The
        // crate's disappearance must come at a value that rounds to 6.0.
        Until(() => crate.GetComponent<Rigidbody>().velocity.magnitude > 0, 2);
        var push = crate.GetComponent<Rigidbody>().velocity;
        Assert.True(push.x > 0 && push.z > 0);
        Assert.Equal(6, Until(() => O("Cajas(Clone)") == null), 1);
    }

    [Theory]
    [InlineData(20, 0, 7.9f, 0, 90)]
    [InlineData(0, 20, 0, 7.9f, 0)]
    [InlineData(-20, 0, -7.9f, 0, -90)]
    [InlineData(0, -20, 0, -7.9f, 180)]
    public void HeartSplatsEachWall(float vx, float vz, float x, float z, float turn)
    {
        Start("Flappy");
        C<UnityEngine.AI.NavMeshAgent>("Brain").speed = 0;
        O("Heart").transform.position = new Vector3(0, 1, 0);
        C<Rigidbody>("Heart").velocity = new Vector3(vx, 0, vz);
        AudioSource.played.Clear();
        Engine.Run(1);
        var splat = O("Mancha(Clone)").transform;
        Assert.Equal(x, splat.position.x, 1);
        Assert.Equal(z, splat.position.z, 1);
        Assert.Equal(turn, splat.eulerAngles.y);
        Assert.True(Played("golpeSound"));
        // The wall's golpeSound must be heard, but not ColisionHeart's clip of the same name. Add
        // gives each field its own AudioClip object, so the two clips are told apart by reference.
        Assert.DoesNotContain(C<ColisionHeart>("Heart").golpeSound, AudioSource.played);
    }

    [Fact]
    public void HeartThudsOnPisoAndCajasAndLeavingRojoRearmsTheBrain()
    {
        Start("Flappy");
        var thud = C<ColisionHeart>("Heart").golpeSound;
        // Heart starts on Piso, so its thud is expected from the first frames. Each 0.5 s run is
        // 25 frames, and with drag 2 speed 20 carries Heart about 6.4 units. That is enough to
        // reach the static Cajas at (4, 1, -4), or Rojo at (-4, 1, 4), and bounce back, so contact
        // both starts and ends within the run.
        Assert.Contains(thud, AudioSource.played);
        C<UnityEngine.AI.NavMeshAgent>("Brain").speed = 0;
        AudioSource.played.Clear();
        O("Heart").transform.position = new Vector3(4, 1, 0);
        C<Rigidbody>("Heart").velocity = new Vector3(0, 0, -20);
        Engine.Run(0.5f);
        Assert.Contains(thud, AudioSource.played);

        C<Animator>("Brain").Play("brain golpea");
        O("Heart").transform.position = new Vector3(-4, 1, 0);
        C<Rigidbody>("Heart").velocity = new Vector3(0, 0, 20);
        Engine.Run(0.5f);
        Assert.Equal("brain camina", C<Animator>("Brain").state);
    }

    [Fact]
    public void DesactivaStopsTheBrainRetargetingAndActivaResumesIt()
    {
        Start("Flappy");
        // (2, 1, 2) is where Scenes puts Heart. After Desactiva, 250 frames must leave the brain
        // there rather than following Heart to (-6, 1, 6), and Activa must bring the hit animation
        // back.
        Send("Brain", "Desactiva");
        O("Heart").transform.position = new Vector3(-6, 1, 6);
        Engine.Run(5);
        Assert.Equal(new Vector3(2, 1, 2), O("Brain").transform.position);
        Send("Brain", "Activa");
        Until(() => C<Animator>("Brain").state == "brain golpea", 5);
    }
}

public class FinishTests
{
    [Fact]
    public void FarewellTypesAndCubesCascadeInNineMaterials()
    {
        Scenes.Load("Finish");
        // Six frames in, one letter must show and the first cube must stand at Cascada's position.
        Engine.Run(0.12f);
        Assert.Equal("G", C<Text>("Letras").text);
        var first = O("Cubo(Clone)");
        Assert.Equal(O("Cascada").transform.position, first.transform.position);
        // 3.9 s is 195 frames; by then there must be 30 to 40 cubes, each with a material named m0
        // to m8, and the first still present. Six frames later, about 4.1 s after the load, it
        // must be gone.
        Engine.Run(3.9f);
        Assert.Contains(first, Engine.Objects);
        var cubes = Engine.Objects.Where(o => o.name == "Cubo(Clone)").ToList();
        Assert.InRange(cubes.Count, 30, 40);
        Assert.All(cubes, c => Assert.Matches("^m[0-8]$", c.GetComponent<Renderer>().material.name));
        Engine.Run(0.12f);
        Assert.DoesNotContain(first, Engine.Objects);
        Assert.StartsWith("Glad to help you!", C<Text>("Letras").text);
    }
}

public class LaserTests
{
    [Fact]
    public void LaserBallClicksAndAgents()
    {
        Start("Laser");
        AudioSource.played.Clear();
        // The laser from EmisorLaser (0, 1, -4) toward MiraLaser (0, 1, 0) passes in front of
        // Player's box, which ends at z -4.5. It meets the near face of the Enemigo at (0, 1, 3)
        // at z 3 - 0.5 = 2.5, so that enemy goes and the one at (4, 1, 3) stays.
        Input.Press("x");
        Engine.Frame();
        var laser = C<LineRenderer>("Player");
        Assert.True(laser.enabled);
        Assert.Equal(new Vector3(0, 1, 2.5f), laser.GetPosition(1));
        Assert.Equal(laser.GetPosition(1), O("Chispas(Clone)").transform.position);
        Assert.NotNull(O("Explosion(Clone)"));
        Assert.True(Played("sonidoLaser") && Played("sonidoExplota"));
        Assert.Single(Engine.Objects, o => o.name == "Enemigo");
        Assert.True(C<BannerLaser>("Banner").bannerView.Shown);

        Input.Press("z");
        Engine.Frame();
        // The ball must leave at EmisorPelota's x of 1 toward +z, and be gone ten seconds later
        // with golpeSound heard.
        var ball = O("Pelota(Clone)");
        Assert.True(ball.transform.position.z > -4 && ball.transform.position.x == 1);
        Engine.Run(10);
        Assert.Null(O("Pelota(Clone)"));
        Assert.True(Played("golpeSound"));

        AudioSource.played.Clear();
        // (-3, -3) hits only Piso, giving an explosion sound and no lost enemy, while (4, 3) is
        // the remaining Enemigo.
        Click(-3, -3);
        Assert.True(Played("explosionSound"));
        Assert.NotNull(O("Enemigo"));
        Click(4, 3);
        Assert.Null(O("Enemigo"));

        // By now both agents stand on the player. After Desactiva, the robot must stay put while
        // the player moves to (0, 1, 6), but the dog must follow.
        var player = O("Player").transform.position;
        Assert.Equal(player, O("Robot").transform.position);
        Assert.Equal(player, O("Perro").transform.position);
        Send("Robot", "Desactiva");
        O("Player").transform.position = new Vector3(0, 1, 6);
        Engine.Run(1);
        Assert.Equal(player, O("Robot").transform.position);
        Assert.NotEqual(player, O("Perro").transform.position);
    }
}

public class AdTests
{
    [Fact]
    public void BannersShowAtTheBottomStayAcrossLoadsAndKillAddDestroysOne()
    {
        Start("Historia");
        var wrapper = C<BannerWrapper>("Banner").bannerView;
        Assert.True(wrapper.Shown);
        Assert.Equal(AdPosition.Bottom, wrapper.position);
        Send("Boton", "Iniciar");
        Engine.Frame();
        // Objects built by Flappy are appended to the end of the scene list, so Last picks
        // Flappy's Banner even if an earlier Banner is still active.
        var banner = Engine.Objects.Last(o => o.name == "Banner");
        var bat = banner.GetComponent<BannerBat>().bannerView;
        Assert.True(wrapper.Shown && bat.Shown);
        // KillAdd must hide only this scene's banner, and Historia's banner must stay shown.
        banner.SendMessage("KillAdd");
        Assert.False(bat.Shown);
        Assert.True(wrapper.Shown);
    }

    [Fact]
    public void FinishInterstitialShowsOnceAndKillAddRemovesIt()
    {
        Start("Finish");
        var ad = C<BannerIntesticial>("Banner").interstitial;
        // The interstitial must be loaded and shown at the start, and no longer shown after
        // KillAdd and 50 frames.
        Assert.True(ad.IsLoaded() && ad.Shown);
        Send("Banner", "KillAdd");
        Engine.Run(1);
        Assert.False(ad.Shown);
    }
}
