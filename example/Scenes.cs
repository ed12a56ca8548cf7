// The scenes that the scripts load by name, built in code where the engine would read its scene
// files, with the fields an editor would have filled. Art is a blank placeholder: a sprite or a
// clip with a name.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // Each piece's blocks as x, y pairs about its pivot, on whole cells so quarter turns stay on cells;
    // O does not turn, I, S and Z turn back and forth.
    private static readonly (string name, int[] cells, bool turns, bool backAndForth)[] Pieces =
    {
        ("I", new[] { -1, 0, 0, 0, 1, 0, 2, 0 }, true, true),
        ("O", new[] { 0, 0, 1, 0, 0, 1, 1, 1 }, false, false),
        ("T", new[] { -1, 0, 0, 0, 1, 0, 0, 1 }, true, false),
        ("S", new[] { -1, 0, 0, 0, 0, 1, 1, 1 }, true, true),
        ("Z", new[] { -1, 1, 0, 1, 0, 0, 1, 0 }, true, true),
        ("J", new[] { -1, 1, -1, 0, 0, 0, 1, 0 }, true, false),
        ("L", new[] { 1, 1, -1, 0, 0, 0, 1, 0 }, true, false),
    };

    public static void Register()
    {
        // The names must match the ones the scripts load; Splash needs nothing but its script.
        EngineHost.Register("Splash", () => New("Splash").AddComponent<Main_Slash>());
        EngineHost.Register("Menu", MenuScene);
        EngineHost.Register("LevelSelection", LevelScene);
        EngineHost.Register("Gameplay", GameplayScene);
    }

    private static void MenuScene()
    {
        GameObject code = New("Code");
        Main_Menu menu = code.AddComponent<Main_Menu>();
        TheDataManager data = code.AddComponent<TheDataManager>();
        TheAudioButton audio = code.AddComponent<TheAudioButton>();
        ClassButton buttons = code.AddComponent<ClassButton>();
        code.AddComponent<MainAds>();
        // Each file is read from the program's folder as HighScore.xml, StarWorld_1.xml and so on,
        // and passed with its name without .xml; a missing file throws when the menu is built.
        data.m_DataToCard = new[] { "HighScore", "StarWorld_1", "StarWorld_2", "StarWorld_3", "StarWorld_4" }
            .Select(n => new TextAsset(n, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, n + ".xml"))))
            .ToArray();
        // The two stops are 6 apart on x, matching the two button columns below; z -10 keeps the
        // camera in front of the z 0 plane that New puts everything on.
        menu.tran_Menu = new Vector3(0, 0, -10);
        menu.tran_SelectionMode = new Vector3(6, 0, -10);
        NewCamera("Main Camera", menu.tran_Menu, 5).AddComponent<MoveCamera>();
        // The tag decides whether AudioPrefab files the object as music or as sound.
        menu.MUSIC = AudioPrefab("MUSIC", "isMusic");
        menu.SOUND = AudioPrefab("SOUND", "isSound");
        menu.m_spTick = Art("tick");
        menu.m_spNotTick = Art("no tick");

        // The 3D buttons, the menu's before the camera at tran_Menu, the mode choice's at tran_SelectionMode.
        buttons.Bt_PLAY = Button3D("Bt_PLAY", 0, 1);
        buttons.Bt_SETTING = Button3D("Bt_SETTING", 0, -1);
        buttons.Bt_MORE = Button3D("Bt_MORE", 0, -3);
        buttons.Bt_ModeClass = Button3D("Bt_ModeClass", 6, 1);
        buttons.Bt_ModeTime = Button3D("Bt_ModeTime", 6, -1);
        buttons.Bt_BACK = Button3D("Bt_BACK", 6, -3);

        GameObject settings = Panel("Settings"), about = Panel("About"), scores = Panel("HighScores");
        GameObject worlds = Panel("Worlds"), player = Panel("Player");
        audio.m_objButtonMusic = WithImage("Bt_Music", settings);
        audio.m_objButtonSound = WithImage("Bt_Sound", settings);
        Fill(audio, settings);
        menu.m_btControlerTouching = WithImage("Bt_Touching", settings);
        menu.m_btControlerButton = WithImage("Bt_Button", settings);
        menu.m_btEasy = WithImage("Bt_Easy", player);
        menu.m_btNomal = WithImage("Bt_Nomal", player);
        menu.m_btHard = WithImage("Bt_Hard", player);
        menu.m_inputField = New("Name", player).AddComponent<InputField>();
        menu.obj_TranSceneOut = Panel("TranSceneOut");
        menu.m_objScreenNotEngouhtStar = Panel("NotEnoughStars");
        menu.m_txtNotStarContent = NewText("Text_Conten", WithImage("Image_Board", menu.m_objScreenNotEngouhtStar));
        // Writes into arrays that Main_Menu already holds, so m_arrayButtonWoldSelection needs
        // four places and m_listTrackHighScore five.
        for (int w = 0; w < 4; w++)
        {
            GameObject button = WithImage("World " + (w + 1), worlds);
            ButtonWorld world = button.AddComponent<ButtonWorld>();
            world.m_txtTitle = NewText("Title", button, "Room 0" + (w + 1));
            WithImage("Image_Lock", button);
            WithImage("Image_Star", button);
            world.m_txtStar = NewText("Text_Star", button);
            menu.m_arrayButtonWoldSelection[w] = button;
        }
        for (int r = 0; r < 5; r++)
        {
            GameObject row = New("Row " + (r + 1), scores);
            TrackHightScore track = row.AddComponent<TrackHightScore>();
            track.m_txtNum = NewText("Number", row, (r + 1).ToString());
            track.m_txtName = NewText("Name", row);
            track.m_txtDate = NewText("Date", row);
            track.m_txtScore = NewText("Score", row);
            menu.m_listTrackHighScore[r] = row;
        }
        // Fill goes last so the fields set above keep their objects; only Text, Image and
        // AudioClip fields still null get new ones. m_txtNotStarContent is already set, so the
        // m_txtNotStar prefix places only the other fields that start with it.
        Fill(menu, code, ("m_txtSet", settings), ("m_txtControler", settings), ("m_txtAbt", about), ("m_txtWorld", worlds),
            ("m_txtHightTitle", scores), ("m_txtInfo", player), ("m_txtHard", player), ("m_txtNomal", player), ("txt_Easy", player),
            ("m_txtNotStar", menu.m_objScreenNotEngouhtStar));
    }

    private static void LevelScene()
    {
        GameObject code = New("Code");
        LevelSelection selection = code.AddComponent<LevelSelection>();
        selection.m_CameraMain = NewCamera("Main Camera", Vector3.zero, 5).AddComponent<CameraMain>();
        selection.m_vCam1 = new Vector3(0, 0, -10);
        selection.m_vCam2 = new Vector3(6, 0, -10);
        selection.m_vCam3 = new Vector3(12, 0, -10);
        selection.m_vCam4 = new Vector3(18, 0, -10);
        selection.m_sprLevelButton = new[] { "level 0 stars", "level 1 star", "level 2 stars", "level 3 stars", "level open" }.Select(Art).ToArray();
        selection.m_spDotOn = Art("dot on");
        selection.m_spDotOffl = Art("dot off");
        // Page p sits at x 6p, the x of camera stop m_vCam(p+1), so each stop frames one page;
        // m_arrDot must hold four places.
        for (int p = 0; p < 4; p++)
        {
            selection.m_arrDot[p] = New("Dot " + (p + 1));
            selection.m_arrDot[p].AddComponent<SpriteRenderer>();
            GameObject page = New("Page " + (p + 1), null, 6 * p, 0);
            page.AddComponent<GroupLevel>().m_iIndexGroupLevel = p;
            for (int i = 0; i < 16; i++)
            {
                // A 4 by 4 grid 1.2 apart about the page's centre: column i % 4 and row i / 4 give
                // x from -1.8 to 1.8 and y from 1.8 down to -1.8, so Level (5) sits at (-0.6,
                // 0.6).
                GameObject level = New($"Level ({i})", page, 1.2f * (i % 4) - 1.8f, 1.8f - 1.2f * (i / 4));
                level.AddComponent<LevelButton>();
                level.AddComponent<SpriteRenderer>();
                New("Number", level).AddComponent<TextMesh>();
            }
        }
        Fill(selection, code);
    }

    private static void GameplayScene()
    {
        GameObject code = New("Code");
        Main_Gameplay game = code.AddComponent<Main_Gameplay>();
        // Centred on columns 0 to 9; size 13 is the half height, so the view spans y -1 to 25,
        // above the spawn row 20.
        NewCamera("Main Camera", new Vector3(4.5f, 12, -10), 13);
        New("GroupBlock");
        // One sensor per row from 0 to PLAY_HEIGHT + 4 inclusive, at y equal to its index;
        // PLAY_HEIGHT is read as the component holds it when added.
        for (int row = 0; row <= game.PLAY_HEIGHT + 4; row++) New($"LineSensor ({row})", null, 0, row).AddComponent<LineSensor>().int_index = row;
        // Three spawn points at columns 3, 5 and 4, all on row 20.
        game.tran_Poision = new[] { 3, 5, 4 }.Select(x => New("Spawn", null, x, 20).transform).ToArray();
        game.obj_NextGroup = New("Next", null, 13, 18);
        game.obj_BlockExplotion = Effect("EffExplosion");
        GameObject drop = Effect("EffDrop");
        // All seven pieces share the one EffDrop prefab.
        game.obj_GroupBlock = Pieces.Select(p => Piece(p.name, p.cells, p.turns, p.backAndForth, drop)).ToArray();
        GameObject firework = New("Firework");
        firework.AddComponent<ParticleSystem>();
        firework.AddComponent<TimeLife>();
        game.m_objFirework = EngineHost.Prefab(firework);
        game.m_fFireworldL_Xmax = 9;
        game.m_fFireworldL_Ymin = 5;
        game.m_fFireworldL_Ymax = 20;

        GameObject pause = game.m_objScreenPause = Panel("Pause"), win = game.m_objScreenWin = Panel("Win");
        GameObject winArcade = game.m_objScreenWinArcade = Panel("WinArcade"), lose = game.m_objScreenLose = Panel("Lose");
        GameObject tutorial = game.m_objTutorial = Panel("Tutorial");
        for (int i = 0; i < 3; i++) game.m_arrrayStarWinner[i] = WithImage("Star " + (i + 1), winArcade);
        game.m_objTextContent = NewText("TextContent", null).gameObject;
        // Hidden until there is a message to show.
        game.m_objTextContent.SetActive(false);
        game.m_objMoveLeft = WithImage("Bt_Left", null);
        game.m_objMoveRight = WithImage("Bt_Right", null);
        game.m_objMoveRotation = WithImage("Bt_Rotation", null);
        game.m_objMoveDown = WithImage("Bt_Down", null);
        // Both fields hold the same Text, so Fill leaves both alone.
        game.txt_Timer = game.m_txtTime = NewText("m_txtTime", code);
        game.m_txtTextDelay = NewText("m_txtTextDelay", code, "3");
        // The first matching prefix wins, so m_txtWinA must come before m_txtWin; otherwise
        // m_txtWinACScore would go under Win instead of WinArcade.
        Fill(game, code, ("m_txtPau", pause), ("m_txtWinA", winArcade), ("m_txtWin", win), ("m_txtGO", lose), ("m_txtPlayNow", tutorial));
    }

    private static GameObject New(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        // Parent first, then localPosition, so x and y are relative to the parent; a null parent
        // leaves the object at the root.
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    private static GameObject WithImage(string name, GameObject parent)
    {
        GameObject g = New(name, parent);
        g.AddComponent<Image>();
        return g;
    }

    private static GameObject Panel(string name)
    {
        GameObject g = WithImage(name, null);
        g.SetActive(false);
        return g;
    }

    private static Text NewText(string name, GameObject parent, string text = "")
    {
        Text t = New(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    private static Sprite Art(string name) => new Sprite { name = name };

    private static GameObject NewCamera(string name, Vector3 position, float size)
    {
        GameObject g = New(name);
        // The tag lets the scripts find this camera as the main one.
        g.tag = "MainCamera";
        g.transform.position = position;
        g.AddComponent<Camera>().orthographicSize = size;
        return g;
    }

    private static GameObject Button3D(string name, float x, float y)
    {
        GameObject g = New(name, null, x, y);
        g.AddComponent<Button>();
        // Strips the Bt_ prefix: Bt_PLAY shows PLAY. A name shorter than three characters throws.
        g.AddComponent<TextMesh>().text = name.Substring(3);
        return g;
    }

    // Gives each unset public Text, Image and AudioClip field an object of its own, named after the
    // field, under the first home whose prefix the name starts with, else under the parent.
    private static void Fill(MonoBehaviour b, GameObject parent, params (string prefix, GameObject home)[] homes)
    {
        // GetFields gives public fields only; GetValue returns object, so this is the plain
        // reference test, not Object's overloaded ==.
        foreach (FieldInfo f in b.GetType().GetFields().Where(f => f.GetValue(b) == null))
        {
            // With no matching prefix, or no homes, FirstOrDefault gives the default tuple, whose
            // home is null, so the object goes under parent.
            GameObject home = homes.FirstOrDefault(h => f.Name.StartsWith(h.prefix)).home ?? parent;
            if (f.FieldType == typeof(Text)) f.SetValue(b, NewText(f.Name, home));
            else if (f.FieldType == typeof(Image)) f.SetValue(b, WithImage(f.Name, home).GetComponent<Image>());
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(b, new AudioClip { name = f.Name });
        }
    }

    private static GameObject AudioPrefab(string name, string tag)
    {
        GameObject g = New(name);
        g.tag = tag;
        g.AddComponent<AudioSource>();
        AudioManager manager = g.AddComponent<AudioManager>();
        // Any tag other than isMusic is taken as sound.
        if (tag == "isMusic") manager.obj_Music = g;
        else manager.obj_Sound = g;
        Fill(manager, g);
        return EngineHost.Prefab(g);
    }

    private static GameObject Effect(string name)
    {
        GameObject g = New(name);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<CFX_AutoDestructShuriken>();
        g.AddComponent<CFX_ShurikenThreadFix>();
        return EngineHost.Prefab(g);
    }

    private static GameObject Piece(string name, int[] cells, bool turns, bool backAndForth, GameObject drop)
    {
        GameObject piece = Shape(name, cells, false);
        GroupBlock group = piece.AddComponent<GroupBlock>();
        group.bl_AllowRotation = turns;
        group.bl_AllowRotationLimit = backAndForth;
        group.obj_EffDrop = drop;
        // The shadow is built from the same cells, so it always has the piece's shape.
        GameObject shadow = Shape("Shadow", cells, true);
        shadow.AddComponent<ShadownGroupBlock>();
        group.obj_Shadow = EngineHost.Prefab(shadow);
        return EngineHost.Prefab(piece);
    }

    private static GameObject Shape(string name, int[] cells, bool shadow)
    {
        GameObject root = New(name);
        // cells is read in x, y pairs, so its length must be even.
        for (int k = 0; k < cells.Length; k += 2)
        {
            GameObject block = New("Block", root, cells[k], cells[k + 1]);
            block.AddComponent<SpriteRenderer>().sprite = Art(shadow ? "shadow" : name);
            // Shadow blocks get neither the Block tag nor a Block component.
            if (shadow) continue;
            block.tag = "Block";
            block.AddComponent<Block>();
        }
        return root;
    }
}
