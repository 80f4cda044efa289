// Settings, new game, title, fades, blinking, ending, announcements, sounds, screen.
using System.Linq;
using UnityEngine;
using Xunit;

public class InterfazTests : Escena
{
    /// <summary>
    /// Every button here is the same GUITexture plus BtnConfig, so the name set per test is what
    /// separates them. The four distinct textures let each hover swap be checked by identity.
    /// </summary>
    static BtnConfig Boton(string nombre, GameObject game)
    {
        var boton = Nuevo<GUITexture>().gameObject.AddComponent<BtnConfig>();
        (boton.name, boton.game) = (nombre, game);
        (boton.btnReloadNormal, boton.btnReloadHover, boton.btnMusicStopHover, boton.btnMusicPlayHover) = (new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D());
        return boton;
    }

    [Fact]
    public void TheSettingsPanelSlidesAndItsButtonsReloadGoToTheMenuAndToggleMusic()
    {
        // Level 3 supplies the GameController whose AudioSource the music button stops and starts,
        // and the Robot that the reload puts back.
        CargarNivel3();
        var game = GameObject.Find("GameController");
        var icono = Nuevo<IconConfig>();
        (icono.panel, icono.posicionPanelCerrado, icono.velocidadPanel) = (new GameObject("panel"), new Vector3(0, 10, 0), 5);
        var (reload, cerrar, music) = (Boton("BtnReload", game), Boton("BtnCerrar", game), Boton("BtnMusic", game));
        cerrar.iconConfig = icono.gameObject;
        Engine.Step();
        // Hovering the icon slides the panel from its closed y of 10 toward 0 at speed 5, and two
        // seconds bring it under 0.1. BtnCerrar's click slides it back above 9.9.
        icono.gameObject.SendMessage("OnMouseEnter");
        Engine.Run(2);
        Assert.True(icono.panel.transform.position.y < 0.1f);
        cerrar.gameObject.SendMessage("OnMouseDown");
        Engine.Run(2);
        Assert.True(icono.panel.transform.position.y > 9.9f);

        reload.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(reload.btnReloadHover, reload.GetComponent<GUITexture>().texture);
        reload.gameObject.SendMessage("OnMouseExit");
        Assert.Equal(reload.btnReloadNormal, reload.GetComponent<GUITexture>().texture);
        // While music plays, hover shows the stop texture. After the click stops it, the same
        // hover shows the play texture, and a second click resumes it.
        music.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(music.btnMusicStopHover, music.GetComponent<GUITexture>().texture);
        music.gameObject.SendMessage("OnMouseDown");
        Assert.False(game.GetComponent<AudioSource>().isPlaying);
        music.gameObject.SendMessage("OnMouseEnter");
        Assert.Equal(music.btnMusicPlayHover, music.GetComponent<GUITexture>().texture);
        music.gameObject.SendMessage("OnMouseDown");
        Assert.True(game.GetComponent<AudioSource>().isPlaying);

        // The robot is moved off the origin so the reload shows up as the reloaded level placing
        // it back at (0, 0, 0) two frames later.
        En<Transform>("Robot").position = new Vector3(7, 0, 0);
        reload.gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Engine.Step();
        Assert.Equal((3, new Vector3(0, 0, 0)), (Application.loadedLevel, En<Transform>("Robot").position));
        // The menu button gets no game object and still loads level 0.
        Boton("BtnMenu", null).gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void YesWipesTheSaveAndLoadsLevel1AndOtherButtonsHideThePanel()
    {
        // Seven saved-game keys, all set as strings: BtnNo must keep them and only hide its panel,
        // while BtnYes must delete every one and load level 1.
        var claves = new[] { "llavePuzzle1cogida", "llavePuzzle2guardada", "nLlaves", "partidaGuardada", "loadedLevel", "playerx", "recienMuerto" };
        foreach (var clave in claves) PlayerPrefs.SetString(clave, "true");
        var no = Nuevo<BtnPanelNuevoJuego>();
        (no.name, no.panelGuardar) = ("BtnNo", new GameObject("panel"));
        no.gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.Equal((0, false, true), (Application.loadedLevel, no.panelGuardar.activeSelf, PlayerPrefs.HasKey("partidaGuardada")));

        var si = Nuevo<BtnPanelNuevoJuego>();
        si.name = "BtnYes";
        si.gameObject.SendMessage("OnMouseDown");
        Engine.Step();
        Assert.Equal(1, Application.loadedLevel);
        // HasKey is the predicate here, so none of the seven may still answer true.
        Assert.DoesNotContain(claves, PlayerPrefs.HasKey);
    }

    [Fact]
    public void AfterSixSecondsTheBlackFadesInAndTheLettersAppearInTheirOrderThenTitulo2()
    {
        var fade = Nuevo<SpriteRenderer>().gameObject.AddComponent<Fade>();
        (fade.activado, fade.imagen) = (true, fade.gameObject);
        fade.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        var titulo = Nuevo<AparecerTitulo>();
        (titulo.letras, titulo.titulo2, titulo.black) = (Enumerable.Range(0, 8).Select(_ => Nuevo<GUIText>()).ToArray(), Nuevo<GUIText>(), fade.gameObject);
        // Index 8 is titulo2, after the eight letters 0 to 7.
        var textos = titulo.letras.Append(titulo.titulo2).ToList();
        textos.ForEach(t => t.color = new Color(1, 1, 1, 0));
        titulo.StartCoroutine(titulo.mostrar());
        Engine.Run(5.9f);
        // Up to 5.9 s the black and all nine texts stay fully transparent.
        Assert.Equal(0, fade.GetComponent<SpriteRenderer>().color.a + textos.Sum(t => t.color.a));

        var orden = new System.Collections.Generic.List<int>();
        // 500 steps of 0.02 s cover ten more seconds. Each index is recorded on the first step its
        // alpha reaches 1, in ascending order when several arrive together, so the expected order
        // is letters 3, 5, 1, 6, 0, 4, 2, 7 and then titulo2.
        for (int i = 0; i < 500; i++)
        {
            Engine.Step();
            orden.AddRange(Enumerable.Range(0, 9).Where(n => textos[n].color.a >= 1 && !orden.Contains(n)));
        }
        Assert.Equal(new[] { 3, 5, 1, 6, 0, 4, 2, 7, 8 }, orden);
        Assert.True(fade.GetComponent<SpriteRenderer>().color.a > 0.9f);
    }

    [Fact]
    public void ASpriteFadesInAndOutAgainAndAgain()
    {
        var fade = Nuevo<SpriteRenderer>().gameObject.AddComponent<Fade>();
        (fade.activado, fade.fadeIn, fade.imagen) = (true, true, fade.gameObject);
        var sprite = fade.GetComponent<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        Hasta(() => sprite.color.a >= 1, 7);
        // fadeIn is flipped while the fade is running, and each change of direction must finish
        // within eight seconds.
        fade.fadeIn = false;
        Hasta(() => sprite.color.a <= 0, 8);
        fade.fadeIn = true;
        Hasta(() => sprite.color.a >= 1, 8);
    }

    [Fact]
    public void SpriteAndGuiTextureAlphaGoUpAndDownInTurn()
    {
        var sprite = Nuevo<SpriteRenderer>();
        sprite.color = new Color(1, 1, 1, 0);
        // ImageFlashing is never started here yet is expected to change, while the GUI flash is
        // started by hand after one frame.
        sprite.gameObject.AddComponent<ImageFlashing>();
        var textura = Nuevo<GUITexture>();
        textura.color = new Color(1, 1, 1, 0);
        var gui = textura.gameObject.AddComponent<AparecerImagenGUI>();
        Engine.Step();
        gui.StartCoroutine(gui.flash());
        // Each result has one sign per object, sprite first, for its alpha change over a single
        // step; "1-1" means the sprite is rising and the texture falling.
        string Sentidos()
        {
            var (antes, guiAntes) = (sprite.color.a, textura.color.a);
            Engine.Step();
            return $"{System.Math.Sign(sprite.color.a - antes)}{System.Math.Sign(textura.color.a - guiAntes)}";
        }
        Engine.Run(0.5f);
        // The query is lazy, so the sampling steps run while Assert.Equal enumerates it. Samples
        // fall at 0.5 s and then every second (0.98 s plus the step inside Sentidos), showing the
        // sprite turning each second and the texture every two.
        var sentidos = Enumerable.Range(0, 4).Select(_ => { var s = Sentidos(); Engine.Run(0.98f); return s; });
        Assert.Equal(new[] { "11", "-11", "1-1", "-1-1" }, sentidos);
    }

    [Fact]
    public void TheEndingFadesTextsZeroToTwoInAndOutThenTextThreeIn()
    {
        var ending = Nuevo<Ending>();
        ending.textos = Enumerable.Range(0, 4).Select(_ => Nuevo<GUIText>()).ToArray();
        foreach (var texto in ending.textos) texto.color = new Color(1, 1, 1, 0);
        float[] Alfas() => ending.textos.Select(t => System.MathF.Round(t.color.a, 1)).ToArray();
        Engine.Run(10.5f);
        // At 10.5 s texts 0 to 2 are in. By 15.9 s they are out again, and by 18.5 s text 3 alone
        // is in, all rounded to one decimal.
        Assert.Equal(new[] { 1f, 1f, 1f, 0f }, Alfas());
        Engine.Run(5.4f);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, Alfas());
        Engine.Run(2.6f);
        Assert.Equal(new[] { 0f, 0f, 0f, 1f }, Alfas());
    }

    [Fact]
    public void AnnouncementsPlayEveryTiempoSecondsOrTiempoGiveOrTakeTwenty()
    {
        var mensajes = new[] { new AudioClip(), new AudioClip() };
        var fija = Nuevo<Megafonia>();
        var aleatoria = Nuevo<Megafonia>();
        (fija.mensajes, fija.tiempo, fija.sonidos) = (mensajes, 30, Nuevo<AudioSource>().gameObject);
        (aleatoria.mensajes, aleatoria.tiempo, aleatoria.tiempoAleatorio, aleatoria.sonidos) = (mensajes, 30, true, Nuevo<AudioSource>().gameObject);
        var (sonidosFija, sonidosAleatoria) = (fija.sonidos.GetComponent<AudioSource>(), aleatoria.sonidos.GetComponent<AudioSource>());
        // 30 give or take 20 spans 10 to 50 s. Silence to 9.9 s covers both sources; the fixed one
        // plays once by 30.1 s and the random one at least once by 50 s.
        Engine.Run(9.9f);
        Assert.Empty(sonidosFija.played.Concat(sonidosAleatoria.played));
        Engine.Run(20.2f);
        Assert.Single(sonidosFija.played);
        Assert.Subset(mensajes.ToHashSet(), sonidosFija.played.ToHashSet());
        Assert.Equal(0.85f, sonidosFija.volume);
        Engine.Run(19.9f);
        Assert.NotEmpty(sonidosAleatoria.played);
    }

    [Fact]
    public void OnlyTheGotaSoundIsPlayed()
    {
        var reproductor = Nuevo<AudioSource>().gameObject.AddComponent<ReproductorSonido>();
        reproductor.gota = new AudioClip();
        Engine.Step();
        // Only the name "gota" plays a clip; "boing" adds nothing to played.
        reproductor.reproducir("gota");
        reproductor.reproducir("boing");
        Assert.Equal(new[] { reproductor.gota }, reproductor.GetComponent<AudioSource>().played);
    }

    [Fact]
    public void TheScreenIs960By600FullScreen()
    {
        Nuevo<MainScreen>();
        // The screen mode is set during MainScreen's first frame.
        Engine.Step();
        Assert.Equal((960, 600, true), (Screen.width, Screen.height, Screen.fullScreen));
    }
}
