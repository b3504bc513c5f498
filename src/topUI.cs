/*
 * Draws the game's immediate-mode interface every frame: a header with money, stamina, level, date
 * and experience, a bottom navigation bar, per-scene buttons, and bag, settings, credits, potion
 * and tip panels chosen by boolean flags. Save data comes from '#'-separated PlayerPrefs strings.
 * items.id loads one item into shared static state, so every read of items fields reflects the
 * last id call. Update recomputes the layout scale used by each Rect and fades music while the
 * static changeScene coroutine waits. Panel toggles fade the camera and set touchCheck, which
 * hides navigation until the fade ends; resting paths advance the calendar and lower the rent
 * counter.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
// ReSharper disable UnusedMember.Local
public class topUI : MonoBehaviour
{
    /// <summary>
    /// Skins are swapped onto GUI.skin several times per frame and font sizes are then set on
    /// whichever skin is active, so each size assignment changes that GUISkin object for the rest
    /// of this frame and for later frames too.
    /// </summary>
    public GUISkin topUISkin;

    public GUISkin _topUI;

    public GUISkin _topUI2;

    public GUISkin batUISkin;

    public GUISkin topUIBank;

    public GUISkin bottomSkin;

    /// <summary>
    /// Played through the main camera's AudioSource when sleep starts.
    /// </summary>
    public AudioClip sleepSound;

    /// <summary>
    /// Click sound handed to changeScene and played when the bag or settings panel toggles.
    /// </summary>
    public AudioClip click;

    public Texture icon;

    public Texture icon2;

    public Texture icon3;

    public Texture icon31;

    public Texture yabuli;

    public Texture talkBank;

    private Texture iconMoney;

    /// <summary>
    /// Static flag for a notice with a single OK button. OnGUI draws it whenever it is set,
    /// whatever the scene, and the button clears it; the rent shop sets it when a delivery falls
    /// short.
    /// </summary>
    public static bool tipBoxThen;

    /// <summary>
    /// Static flag for a confirm/cancel dialog. Confirm sends tipTrue as a message to this
    /// GameObject, so tipTrue must name a method on it, such as gotoworld or goHome; both buttons
    /// clear the flag.
    /// </summary>
    public static bool tipBoxTorF;

    /// <summary>
    /// Starts the rising tip text. It is cleared in every frame where tipBox, tipBoxThen or
    /// tipBoxTorF is set, and again once the text reaches its top position.
    /// </summary>
    public static bool tipFloat;

    /// <summary>
    /// Grid index for which the list and selected item were last loaded. A mismatch triggers a
    /// rebuild, and -1 forces one after the equipped-name cache has called items.id.
    /// </summary>
    private int selectionGridIntSave;

    /// <summary>
    /// Tab seen on the previous visit. When it differs from toolbarInt, the grid selection jumps to
    /// the equipped slot; itemScreen sets it to -1 so every opening of the bag makes that jump.
    /// </summary>
    private int toolbarTmp;

    /// <summary>
    /// Ratio of the real screen to the 960 by 540 layout, set in Update. At 1920 by 1080 both
    /// scales are 2, so a Rect at layout x 480 lands at pixel 960.
    /// </summary>
    private float m_fScaleWidth;

    private float m_fScaleHeight;

    /// <summary>
    /// Bag panel open. It is toggled only after the fade in itemScreen, and while it is set it
    /// hides navigation and holds movement.
    /// </summary>
    private bool itemBox;

    private bool startBox;

    /// <summary>
    /// Settings panel open; only setupScreen toggles it, after its fade.
    /// </summary>
    private bool setupBox;

    /// <summary>
    /// Credits overlay drawn over the settings panel. Its back button clears it, and so does
    /// setupScreen when it closes settings.
    /// </summary>
    private bool staff;

    /// <summary>
    /// Potion panel open. Opening it stops movement, and only its own close button restores
    /// movement.
    /// </summary>
    private bool vitMode;

    /// <summary>
    /// Selected bag tab: 0 weapons, 1 armor, 2 materials, matching toolbarStrings and the switch in
    /// OnGUI.
    /// </summary>
    public int toolbarInt;

    /// <summary>
    /// Static flag for a plain notice. tipsBox sets it and records the scene, and OnGUI shows it
    /// only while playerConfig.sences differs from that record.
    /// </summary>
    public static bool tipBox;

    /// <summary>
    /// Starts at -1 so the first bag frame differs from toolbarInt, which starts at 0, and the list
    /// gets built.
    /// </summary>
    private int toolbarIntSave = -1;

    /// <summary>
    /// Grid cell in the bag. For weapons and armor, 0 means nothing and cell k picks list entry k -
    /// 1, the same 1-based position stored in 'wear'; on the materials tab cells count from 0.
    /// </summary>
    private int selectionGridInt;

    /// <summary>
    /// Static; true while a fade coroutine waits. That hides every navigation and scene button in
    /// OnGUI until the coroutine resets it.
    /// </summary>
    public static bool touchCheck;

    /// <summary>
    /// Title and body of whichever tip box is open; all three boxes and the floating text share
    /// them.
    /// </summary>
    public static string tipsName;

    public static string tipsTips;

    /// <summary>
    /// Name of the method the confirm dialog sends on OK.
    /// </summary>
    public static string tipTrue;

    /// <summary>
    /// Scene name recorded by tipsBox; tipBox and tipBoxTorF are drawn only while
    /// playerConfig.sences differs from it.
    /// </summary>
    private string sences;

    /// <summary>
    /// Vertical position of the floating tip in layout units, animated from 400 down to 100.
    /// </summary>
    public static float tipY;

    /// <summary>
    /// Reference layout size. Every coordinate in OnGUI is in this 960 by 540 space and is
    /// multiplied by the scale factors.
    /// </summary>
    private float m_fScreenWidth = 960f;

    private float m_fScreenHeight = 540f;

    /// <summary>
    /// Time base shared by the floating tip animation and the music fade in Update; whichever
    /// starts writes it.
    /// </summary>
    private float nextTime;

    /// <summary>
    /// Bag tab labels. Their order gives the toolbarInt values used by the switch.
    /// </summary>
    private string[] toolbarStrings = new[]
    {
        "武器",
        "防具",
        "材料"
    };

    /// <summary>
    /// 35 grid cells, shown 7 per row as 5 rows. Weapon and armor names go in cells 1 and up, which
    /// leaves cell 0 blank as the 'nothing' choice; materials fill cells from 0.
    /// </summary>
    private string[] selectionStrings = new[]
    {
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty,
        string.Empty
    };

    /// <summary>
    /// Date saved as 'year#month#day'.
    /// </summary>
    private string daily;

    private static float next;

    /// <summary>
    /// Static; set by changeScene while music should fade, and read by Update each frame.
    /// </summary>
    private static bool mCheck;

    /// <summary>
    /// Owned weapons and armor, split out of the 'weapon' save string in save order. The positions
    /// stored in 'wear' index these lists from 1.
    /// </summary>
    private System.Collections.Generic.List<int> weaponID = new System.Collections.Generic.List<int>();

    private System.Collections.Generic.List<int> armorID = new System.Collections.Generic.List<int>();

    /// <summary>
    /// Lets Update record nextTime only on the first frame of a music fade.
    /// </summary>
    private bool nextCheck = true;

    /// <summary>
    /// Cache of the equipped positions and names shown under the stats, so items.id runs only when
    /// 'wear' changes. A position of 0 with an empty name means nothing is equipped.
    /// </summary>
    private int saveWeapon;

    private int saveArmor;

    private string saveWeaponName;

    private string saveArmorName;

    /// <summary>
    /// Fills weaponID and armorID, which every bag tab and equip button index into. It also sets
    /// the weapon and armor bonuses from the saved 'wear' positions, so it must run before the bag
    /// is used.
    /// </summary>
    private void Start()
    {
        getDaily();
        var weapons = PlayerPrefs.GetString("weapon").Split('#');
        // 'weapon' ends with '#', so the split leaves an empty last piece; starting at 1 and
        // reading i - 1 skips it. '3#7#' gives three pieces, and the loop reads '3' then '7'.
        // Items whose class is neither 0 nor 1 are dropped.
        for (var i = 1; i < weapons.Length; i++)
        {
            items.id(int.Parse(weapons[i - 1]));
            if (items.itemClass == 0)
            {
                weaponID.Add(int.Parse(weapons[i - 1]));
            }

            if (items.itemClass == 1)
            {
                armorID.Add(int.Parse(weapons[i - 1]));
            }
        }

        var wear = PlayerPrefs.GetString("wear").Split('#');
        // 'wear' holds two 1-based positions, weapon then armor. A 0, or a value beyond the list,
        // leaves that bonus untouched. With '2#0' the second owned weapon's effect becomes
        // weaponStr and the armor is skipped.
        if (int.Parse(wear[0]) > 0 && int.Parse(wear[0]) <= weaponID.Count)
        {
            items.id(weaponID[int.Parse(wear[0]) - 1]);
            playerConfig.weaponStr = items.effect;
        }

        if (int.Parse(wear[1]) > 0 && int.Parse(wear[1]) <= armorID.Count)
        {
            items.id(armorID[int.Parse(wear[1]) - 1]);
            playerConfig.weaponDef = items.effect;
        }

        iconMoney = Resources.Load<Texture2D>("gui/money");
    }

    /// <summary>
    /// Unity calls OnGUI several times per frame, for layout and then for input or repaint, so
    /// button checks and the state changes inside them run in whichever event carries the click.
    /// Drawing order sets stacking: header, navigation, bag, settings, credits, tip boxes, floating
    /// tip, potion panel, exhaustion prompt. The last block then decides movement.
    /// </summary>
    private void OnGUI()
    {
        GUI.skin = _topUI;
        // Font sizes scale by width only, so 30 at 960 wide becomes 60 at 1920 wide.
        GUI.skin.button.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        // Header group clips to the top 150 layout units, and its children are placed relative to
        // the group's origin.
        GUI.BeginGroup(new Rect(0f, 0f, Screen.width, 150f * m_fScaleHeight));
        GUI.Box(new Rect(0f * m_fScaleWidth, 0f * m_fScaleWidth, 960f * m_fScaleWidth, 100f * m_fScaleHeight),
            string.Empty);
        GUI.Box(new Rect(0f * m_fScaleWidth, 0f * m_fScaleWidth, 960f * m_fScaleWidth, 100f * m_fScaleHeight),
            string.Empty);
        GUI.skin.label.fontSize = (int)Mathf.Round(21f * m_fScaleWidth);
        GUI.skin.button.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        GUI.Label(new Rect(470f * m_fScaleWidth, 2f * m_fScaleWidth, 200f * m_fScaleWidth, 50f * m_fScaleHeight),
            string.Empty + gameConfig.money + " z");
        // Shows stamina over a maximum of 15 plus one per level, so at level 5 it reads 'Vit /
        // 20'.
        GUI.Label(new Rect(560f * m_fScaleWidth, 2f * m_fScaleHeight, 280f * m_fScaleWidth, 48f * m_fScaleHeight),
            gameConfig.Vit + " / " + (15 + 1 * gameConfig.level));
        GUI.skin = _topUI2;
        GUI.skin.label.fontSize = (int)Mathf.Round(22f * m_fScaleWidth);
        GUI.Label(new Rect(4f * m_fScaleWidth, 34f * m_fScaleWidth, 200f * m_fScaleWidth, 50f * m_fScaleHeight),
            "Lv  " + gameConfig.level);
        GUI.Label(new Rect(80f * m_fScaleWidth, 2f * m_fScaleHeight, 300f * m_fScaleWidth, 50f * m_fScaleHeight),
            gameConfig.t_year + "年" + gameConfig.t_month + "月" + gameConfig.t_day + "日");
        GUI.Label(new Rect(80f * m_fScaleWidth, 2f * m_fScaleHeight, 150f * m_fScaleWidth, 150f * m_fScaleHeight),
            "星星：" + PlayerPrefs.GetInt("star"));
        // Bar width is exp * 746 / maxExp in layout units; 50 of 100 exp gives 373, half the full
        // bar.
        GUI.Box(
            new Rect(225f * m_fScaleWidth, 31f * m_fScaleHeight,
                gameConfig.exp * 746 / gameConfig.maxExp * m_fScaleWidth, 36f * m_fScaleHeight), string.Empty);
        GUI.skin = topUISkin;
        GUI.skin.label.fontSize = (int)Mathf.Round(22f * m_fScaleWidth);
        GUI.Label(new Rect(500f * m_fScaleWidth, 35f * m_fScaleHeight, 300f * m_fScaleWidth, 31f * m_fScaleHeight),
            gameConfig.exp + " / " + gameConfig.maxExp);
        GUI.Label(new Rect(875f * m_fScaleWidth, -4f * m_fScaleHeight, 90f * m_fScaleWidth, 69f * m_fScaleHeight),
            new GUIContent(Resources.Load<Texture2D>("gui/setupBank")));
        // Mood portrait is loaded from Resources each frame by gameConfig.mood_num.
        GUI.Label(new Rect(15f * m_fScaleWidth, 10f * m_fScaleHeight, 86f * m_fScaleWidth, 86f * m_fScaleHeight),
            new GUIContent(Resources.Load<Texture2D>("mood/" + gameConfig.mood_num)));
        GUI.skin = _topUI2;
        // Setup button is hidden while the bag or settings is open; setupScreen flips settings
        // only after its fade.
        if (!setupBox && !itemBox)
        {
            if (GUI.Button(new Rect(885f * m_fScaleWidth, 7f * m_fScaleHeight, 62f * m_fScaleWidth, 62f * m_fScaleHeight),
                    new GUIContent(Resources.Load<Texture2D>("gui/setup"))))
            {
                StartCoroutine(setupScreen());
            }
        }

        GUI.EndGroup();
        GUI.skin = topUIBank;
        // Navigation and scene buttons appear only when no fade is in progress and neither panel
        // is open.
        if (!touchCheck)
        {
            if (!itemBox && !setupBox)
            {
                // The first clause reduces to the home scene, so the bar shows only in 'home',
                // 'worldmap', 'worldMap' and 'kuerCity'.
                if ((Application.loadedLevelName != "battle" && Application.loadedLevelName == "home") ||
                    Application.loadedLevelName == "worldmap" ||
                    Application.loadedLevelName == "kuerCity" || Application.loadedLevelName == "worldMap")
                {
                    // The bar needs story above 1, and the home button needs story above 2. Before
                    // that, a button with the 'gui/no' image takes its place and does nothing.
                    if (PlayerPrefs.GetInt("story") > 1)
                    {
                        GUI.skin = bottomSkin;
                        if (PlayerPrefs.GetInt("story") > 2)
                        {
                            if (GUI.Button(new Rect(0f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                    76f * m_fScaleHeight),
                                    new GUIContent(Resources.Load<Texture2D>("gui/home"))))
                            {
                                // musicCheck true fades out and destroys the current music; false
                                // keeps it across the load. Pressing home while already in 'home'
                                // does nothing.
                                if (Application.loadedLevelName == "worldmap" ||
                                    Application.loadedLevelName == "stagedemo")
                                {
                                    StartCoroutine(changeScene("home", true, click));
                                }
                                else if (Application.loadedLevelName != "home")
                                {
                                    StartCoroutine(changeScene("home", false, click));
                                }
                            }
                        }
                        else if (GUI.Button(
                                new Rect(0f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                    76f * m_fScaleHeight),
                                new GUIContent(Resources.Load<Texture2D>("gui/no"))))
                        {
                        }

                        if (GUI.Button(
                                new Rect(576f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                    76f * m_fScaleHeight),
                                new GUIContent(Resources.Load<Texture2D>("gui/bag"))))
                        {
                            StartCoroutine(itemScreen());
                        }

                        if (GUI.Button(
                                new Rect(384f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                    76f * m_fScaleHeight),
                                new GUIContent(Resources.Load<Texture2D>("gui/world"))))
                        {
                            // The second clause is covered by the first, so this passes in every
                            // scene except 'worldmap'.
                            if (Application.loadedLevelName != "worldmap" ||
                                Application.loadedLevelName == "stagedemo")
                            {
                                // From story 10 on, leaving asks for confirmation when supplies
                                // are low. It checks in order: HP potions in drug slots 0-2,
                                // stamina potions in slots 3-5, then stamina of 20 or less. Only
                                // the first failed check is shown, so '1#1#0#5#5#5#' warns about
                                // HP only. tipTrue 'gotoworld' makes the confirm button call
                                // gotoworld.
                                if (PlayerPrefs.GetInt("story") >= 10)
                                {
                                    var drugs = PlayerPrefs.GetString("drug").Split('#');
                                    var hpDrugs = int.Parse(drugs[0]) + int.Parse(drugs[1]) + int.Parse(drugs[2]);
                                    var vitDrugs = int.Parse(drugs[3]) + int.Parse(drugs[4]) + int.Parse(drugs[5]);
                                    Debug.Log(vitDrugs);
                                    if (hpDrugs < 3)
                                    {
                                        tipsName = "HP药买了吗";
                                        tipsTips = "你身上的HP药加起来都不够3瓶，确定要去野外？";
                                        tipTrue = "gotoworld";
                                        tipBoxTorF = true;
                                    }
                                    else if (vitDrugs < 3)
                                    {
                                        tipsName = "体力药买了吗";
                                        tipsTips = "你身上的体力药加起来都不够3瓶，确定要去野外？";
                                        tipTrue = "gotoworld";
                                        tipBoxTorF = true;
                                    }
                                    else if (gameConfig.Vit <= 20)
                                    {
                                        tipsName = "体力没有太多了";
                                        tipsTips = "今天你只有" + gameConfig.Vit + "点体力了，不考虑睡一觉吗";
                                        tipTrue = "gotoworld";
                                        tipBoxTorF = true;
                                    }
                                    else
                                    {
                                        gotoworld();
                                    }
                                }
                                else
                                {
                                    gotoworld();
                                }
                            }
                        }

                        if (GUI.Button(new Rect(192f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                76f * m_fScaleHeight),
                                new GUIContent(Resources.Load<Texture2D>("gui/town"))))
                        {
                            // Town works like home. From 'worldmap' or 'stagedemo' it fades the
                            // music, elsewhere it keeps the music, and it does nothing when
                            // already in 'kuerCity'.
                            if (Application.loadedLevelName == "worldmap" || Application.loadedLevelName == "stagedemo")
                            {
                                StartCoroutine(changeScene("kuerCity", true, click));
                            }
                            else if (Application.loadedLevelName != "kuerCity")
                            {
                                StartCoroutine(changeScene("kuerCity", false, click));
                            }
                        }

                        if (GUI.Button(new Rect(768f * m_fScaleWidth, 465f * m_fScaleHeight, 192f * m_fScaleWidth,
                                76f * m_fScaleHeight),
                                new GUIContent(Resources.Load<Texture2D>("gui/no"))))
                        {
                        }
                    }
                }
            }

            // Scene-specific content follows. Each block checks Application.loadedLevelName, and
            // several scenes match more than one block, such as a shop body plus its leave button
            // further down.
            GUI.skin = topUIBank;
            if (!itemBox && !setupBox)
            {
                GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
                if (Application.loadedLevelName == "home" && !itemBox && !setupBox)
                {
                    GUI.Box(new Rect(630f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth,
                        40f * m_fScaleHeight), "亚布力的小木屋");
                    // rentDay drops by one per rested day. Negative values mean overdue and are
                    // shown as positive, so -3 reads as three days overdue.
                    if (PlayerPrefs.GetInt("rentDay") >= 0)
                    {
                        GUI.Box(
                            new Rect(630f * m_fScaleWidth, 200f * m_fScaleHeight, 300f * m_fScaleWidth,
                                160f * m_fScaleHeight),
                            "房租还有" + PlayerPrefs.GetInt("rentDay") + "日到期");
                    }

                    if (PlayerPrefs.GetInt("rentDay") < 0)
                    {
                        GUI.Box(
                            new Rect(630f * m_fScaleWidth, 200f * m_fScaleHeight, 300f * m_fScaleWidth,
                                160f * m_fScaleHeight),
                            "房租超期" + PlayerPrefs.GetInt("rentDay") * -1 + "日");
                    }

                    if (GUI.Button(
                            new Rect(700f * m_fScaleWidth, 280f * m_fScaleHeight, 180f * m_fScaleWidth,
                                50f * m_fScaleHeight), "交房租"))
                    {
                        StartCoroutine(changeScene("rentShop", false, click));
                    }

                    // The debug scene button appears only when gameConfig.debugMode is set.
                    if (gameConfig.debugMode && GUI.Button(
                            new Rect(100f * m_fScaleWidth, 280f * m_fScaleHeight, 180f * m_fScaleWidth,
                                50f * m_fScaleHeight), "修改器"))
                    {
                        StartCoroutine(changeScene("debugMode", false, click));
                    }

                    GUI.skin.box.fontSize = (int)Mathf.Round(18f * m_fScaleWidth);
                    var questHint = string.Empty;
                    // Hint text by story stage. Stages 4 and 6 share one text and 10 to 12 share
                    // another; any other value, such as 3 or 7, falls to the default text, which
                    // prints the id.
                    switch (PlayerPrefs.GetInt("story"))
                    {
                        case 4:
                            questHint = "去酒馆继续工作";
                            break;
                        case 5:
                            questHint = "去木匠店会见老板";
                            break;
                        case 6:
                            questHint = "去酒馆继续工作";
                            break;
                        case 9:
                            questHint = "去青之森采集药材";
                            break;
                        case 10:
                            questHint = "从青之森前往兰蒂城";
                            break;
                        case 11:
                            questHint = "从青之森前往兰蒂城";
                            break;
                        case 12:
                            questHint = "从青之森前往兰蒂城";
                            break;
                        default:
                            questHint = "当前故事ID" + PlayerPrefs.GetInt("story") + "，出现了异常BUG";
                            break;
                    }

                    GUI.Box(
                        new Rect(20f * m_fScaleWidth, 420f * m_fScaleHeight, 400f * m_fScaleWidth,
                            30f * m_fScaleHeight), questHint);
                }

                if (Application.loadedLevelName == "kuerCity")
                {
                    GUI.Label(new Rect(450f * m_fScaleWidth, 105f * m_fScaleHeight, 600f * m_fScaleWidth,
                        40f * m_fScaleHeight), "准备去哪？");
                    // Shops open by story stage: the weapon shop, market and drug store above 8,
                    // carpentry from 5, and the tavern button always.
                    if (PlayerPrefs.GetInt("story") > 8 && GUI.Button(
                            new Rect(150f * m_fScaleWidth, 180f * m_fScaleHeight, 120f * m_fScaleWidth,
                                200f * m_fScaleHeight), "武器店"))
                    {
                        StartCoroutine(changeScene("weaponShop", false, click));
                    }

                    if (PlayerPrefs.GetInt("story") > 8 && GUI.Button(
                            new Rect(300f * m_fScaleWidth, 180f * m_fScaleHeight, 120f * m_fScaleWidth,
                                200f * m_fScaleHeight), "市场"))
                    {
                        StartCoroutine(changeScene("materialsMarket", false, click));
                    }

                    if (PlayerPrefs.GetInt("story") > 8 && GUI.Button(
                            new Rect(450f * m_fScaleWidth, 180f * m_fScaleHeight, 120f * m_fScaleWidth,
                                200f * m_fScaleHeight), "药店"))
                    {
                        StartCoroutine(changeScene("drugShop", false, click));
                    }

                    if (PlayerPrefs.GetInt("story") >= 5 && GUI.Button(
                            new Rect(600f * m_fScaleWidth, 180f * m_fScaleHeight, 120f * m_fScaleWidth,
                                200f * m_fScaleHeight), "木匠店"))
                    {
                        StartCoroutine(changeScene("carpentryShop", false, click));
                    }

                    if (GUI.Button(
                            new Rect(750f * m_fScaleWidth, 180f * m_fScaleHeight, 120f * m_fScaleWidth,
                                200f * m_fScaleHeight), "酒馆"))
                    {
                        // At story 1 the tavern opens the 'story1' scene; at every other stage it
                        // goes to 'rentShop'.
                        if (PlayerPrefs.GetInt("story") == 1)
                        {
                            StartCoroutine(changeScene("story1", false, click));
                        }
                        else
                        {
                            StartCoroutine(changeScene("rentShop", false, click));
                        }
                    }
                }

                if (Application.loadedLevelName == "landy")
                {
                    GUI.Box(new Rect(2f * m_fScaleWidth, 480f * m_fScaleHeight, 788f * m_fScaleWidth,
                            60f * m_fScaleHeight),
                        "这里目前没开放其它功能");
                }

                if (Application.loadedLevelName == "greenForest")
                {
                    GUI.Box(new Rect(220f * m_fScaleWidth, 55f * m_fScaleHeight, 600f * m_fScaleWidth,
                        40f * m_fScaleHeight), "青之森");
                    if (GUI.Button(
                            new Rect(400f * m_fScaleWidth, 200f * m_fScaleHeight, 180f * m_fScaleWidth,
                                180f * m_fScaleHeight), "探索"))
                    {
                        StartCoroutine(changeScene("greenForestStageList", false, click));
                    }
                }

                if (Application.loadedLevelName == "greenForestStageList")
                {
                    GUI.Box(new Rect(220f * m_fScaleWidth, 55f * m_fScaleHeight, 600f * m_fScaleWidth,
                        40f * m_fScaleHeight), "探索青之森");
                }

                if (Application.loadedLevelName == "weaponShop")
                {
                    if (GUI.Button(
                            new Rect(20f * m_fScaleWidth, 100f * m_fScaleHeight, 200f * m_fScaleWidth,
                                50f * m_fScaleHeight), "去卖装备"))
                    {
                        StartCoroutine(changeScene("market", false, click));
                    }
                }

                if (Application.loadedLevelName == "carpentryShop")
                {
                    if (PlayerPrefs.GetInt("story") == 5 && GUI.Button(
                            new Rect(20f * m_fScaleWidth, 100f * m_fScaleHeight, 200f * m_fScaleWidth,
                                60f * m_fScaleHeight), "会见老板"))
                    {
                        StartCoroutine(changeScene("story1", false, click));
                    }
                }

                if (Application.loadedLevelName == "rentShop")
                {
                    // Material counts by slot: slot 3 is the wood checked at stage 2, and slot 4
                    // the herbs checked at stage 9. Each delivery button shows owned over needed
                    // and opens 'story1' only once the count is met; otherwise it raises the
                    // single-button notice.
                    var material = PlayerPrefs.GetString("material").Split('#');
                    switch (PlayerPrefs.GetInt("story"))
                    {
                        case 2:
                        {
                            var wood = int.Parse(material[3]);
                            if (GUI.Button(
                                    new Rect(120f * m_fScaleWidth, 75f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        50f * m_fScaleHeight),
                                    "木材委托：" + wood + "/1"))
                            {
                                if (wood < 1)
                                {
                                    tipsName = "数量还不够";
                                    tipsTips = "数量还不够呢，快去收集齐吧";
                                    tipBoxThen = true;
                                }
                                else
                                {
                                    // No clip is passed here, so the camera's AudioSource is given
                                    // null and plays nothing.
                                    StartCoroutine(changeScene("story1", false));
                                }
                            }

                            break;
                        }
                        case 4:
                            if (GUI.Button(
                                    new Rect(120f * m_fScaleWidth, 75f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        50f * m_fScaleHeight),
                                    "木匠店的礼物"))
                            {
                                StartCoroutine(changeScene("story1", false, click));
                            }

                            break;
                        case 6:
                            if (GUI.Button(
                                    new Rect(120f * m_fScaleWidth, 75f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        50f * m_fScaleHeight),
                                    "继续工作"))
                            {
                                StartCoroutine(changeScene("story1", false, click));
                            }

                            break;
                        case 9:
                        {
                            var herbs = int.Parse(material[4]);
                            if (GUI.Button(
                                    new Rect(120f * m_fScaleWidth, 75f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        50f * m_fScaleHeight),
                                    "药草委托：" + herbs + "/20"))
                            {
                                if (herbs < 20)
                                {
                                    tipsName = "数量还不够";
                                    tipsTips = "数量还不够呢，快去收集齐吧";
                                    tipBoxThen = true;
                                }
                                else
                                {
                                    StartCoroutine(changeScene("story1", false, click));
                                }
                            }

                            break;
                        }
                    }

                    // Stage 116 adds a button that loads 'story1' with a music fade.
                    if (PlayerPrefs.GetInt("story") == 116 && GUI.Button(
                            new Rect(20f * m_fScaleWidth, 60f * m_fScaleHeight, 250f * m_fScaleWidth,
                                50f * m_fScaleHeight), "关于找工作的事"))
                    {
                        StartCoroutine(changeScene("story1", true, click));
                    }
                }

                if (Application.loadedLevelName == "market")
                {
                    if (GUI.Button(
                            new Rect(20f * m_fScaleWidth, 100f * m_fScaleHeight, 200f * m_fScaleWidth,
                                50f * m_fScaleHeight), "去买装备"))
                    {
                        StartCoroutine(changeScene("weaponShop", false, click));
                    }
                }

                // Leave buttons by scene; 'home' and 'battle' get none. The final branch covers
                // any scene not listed above and adds home, stamina and bag buttons.
                if (Application.loadedLevelName != "home" && Application.loadedLevelName != "battle")
                {
                    if (Application.loadedLevelName == "landy")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "离开"))
                        {
                            StartCoroutine(changeScene("worldmap"));
                        }
                    }
                    else if (Application.loadedLevelName == "forest_stage1" ||
                             Application.loadedLevelName == "forest_stage2")
                    {
                        // changeScene pauses at its first wait and returns, so playerConfig.stage
                        // is set to 1 right away, and the scene loads a second later.
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "逃走"))
                        {
                            StartCoroutine(changeScene("forest_2", false));
                            playerConfig.stage = 1;
                        }
                    }
                    else if (Application.loadedLevelName == "cbt")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "逃走"))
                        {
                            StartCoroutine(changeScene("worldmap"));
                            playerConfig.stage = 1;
                        }
                    }
                    else if (Application.loadedLevelName == "weaponShop" ||
                             Application.loadedLevelName == "drugShop" ||
                             Application.loadedLevelName == "carpentryShop")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "离开"))
                        {
                            StartCoroutine(changeScene("kuerCity", false, click));
                        }
                    }
                    else if (Application.loadedLevelName == "market" ||
                             Application.loadedLevelName == "materialsMarket")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "离开"))
                        {
                            StartCoroutine(changeScene("kuerCity", false, click));
                        }
                    }
                    else if (Application.loadedLevelName == "rentShop")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "离开"))
                        {
                            StartCoroutine(changeScene("kuerCity", false, click));
                        }
                    }
                    else if (Application.loadedLevelName == "greenForest")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "返回"))
                        {
                            StartCoroutine(changeScene("worldMap", true, click));
                        }
                    }
                    else if (Application.loadedLevelName == "greenForestStageList")
                    {
                        if (GUI.Button(
                                new Rect(800f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "离开"))
                        {
                            StartCoroutine(changeScene("greenForest", false, click));
                        }
                    }
                    else if (Application.loadedLevelName != "home" && Application.loadedLevelName != "kuerCity" &&
                             Application.loadedLevelName != "worldmap" && Application.loadedLevelName != "drugShop")
                    {
                        if (PlayerPrefs.GetInt("story") > 2 && GUI.Button(
                                new Rect(780f * m_fScaleWidth, 480f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "回家"))
                        {
                            tipsName = "要回家吗";
                            tipsTips = "回家后天数会+1，并且重制迷宫，是否回家？";
                            tipTrue = "goHome";
                            tipBoxTorF = true;
                        }

                        if (GUI.Button(
                                new Rect(780f * m_fScaleWidth, 415f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "补充体力"))
                        {
                            // Opens the potion panel and freezes movement. The final block of
                            // OnGUI keeps movement frozen for as long as vitMode stays set.
                            vitMode = true;
                            CharacterMove.canMove = false;
                        }

                        if (GUI.Button(
                                new Rect(780f * m_fScaleWidth, 350f * m_fScaleHeight, 150f * m_fScaleWidth,
                                    60f * m_fScaleHeight), "背包"))
                        {
                            StartCoroutine(itemScreen());
                        }

                        // GUI.color stays at 80% alpha for the rest of this frame's drawing, until
                        // a later block assigns it again.
                        GUI.color = new Color(1f, 1f, 1f, 0.8f);
                        if (PlayerPrefs.GetInt("story") >= 4)
                        {
                            if (PlayerPrefs.GetInt("rentDay") >= 0)
                            {
                                GUI.Box(
                                    new Rect(30f * m_fScaleWidth, 490f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        40f * m_fScaleHeight),
                                    "房租还有" + PlayerPrefs.GetInt("rentDay") + "日到期");
                            }

                            if (PlayerPrefs.GetInt("rentDay") < 0)
                            {
                                GUI.Box(
                                    new Rect(30f * m_fScaleWidth, 490f * m_fScaleHeight, 300f * m_fScaleWidth,
                                        40f * m_fScaleHeight),
                                    "房租超期" + PlayerPrefs.GetInt("rentDay") * -1 + "日");
                            }
                        }
                    }
                }
            }
        }

        GUI.skin = topUISkin;
        // Movement is forced off in every frame the bag is open.
        if (itemBox)
        {
            CharacterMove.canMove = false;
            GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.button.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.BeginGroup(new Rect(0f, 0f, Screen.width, Screen.height));
            GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            GUI.Box(new Rect(0f, 0f, Screen.width, 50f * m_fScaleHeight), "道具");
            GUI.skin.button.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
            if (GUI.Button(
                    new Rect(900f * m_fScaleWidth, 5f * m_fScaleHeight, 35f * m_fScaleWidth, 35f * m_fScaleHeight),
                    "X"))
            {
                StartCoroutine(itemScreen());
            }

            GUI.Box(new Rect(0f, 50f * m_fScaleHeight, Screen.width, 490f * m_fScaleHeight), string.Empty);
            // Toolbar and grid return the clicked index, or the one passed in when nothing is
            // clicked, so the selection persists through these fields.
            toolbarInt = GUI.Toolbar(
                new Rect(25f * m_fScaleWidth, 55f * m_fScaleHeight, 250f * m_fScaleWidth, 30f * m_fScaleHeight),
                toolbarInt, toolbarStrings);
            selectionGridInt = GUI.SelectionGrid(
                new Rect(25f * m_fScaleWidth, 100f * m_fScaleHeight, 600f * m_fScaleWidth, 400f * m_fScaleHeight),
                selectionGridInt, selectionStrings, 7);
            GUI.Box(
                new Rect(650f * m_fScaleWidth, 360f * m_fScaleHeight, 300f * m_fScaleWidth, 140f * m_fScaleHeight),
                string.Empty);
            var wear = PlayerPrefs.GetString("wear").Split('#');
            switch (toolbarInt)
            {
                case 0:
                {
                    // On entering the weapon tab, the grid jumps to the equipped weapon's
                    // position, so opening the bag with '2#1' selects cell 2.
                    if (toolbarTmp != toolbarInt)
                    {
                        selectionGridInt = int.Parse(wear[0]);
                        toolbarTmp = toolbarInt;
                    }

                    // Cell 0 is the empty 'nothing' cell. Its button writes 0 as the weapon
                    // position, turning '2#1' into '0#1', and zeroes weaponStr.
                    if (selectionGridInt == 0)
                    {
                        GUI.Box(
                            new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth,
                                250f * m_fScaleHeight), string.Empty);
                        if (GUI.Button(
                                new Rect(700f * m_fScaleWidth, 200f * m_fScaleHeight, 200f * m_fScaleWidth,
                                    50f * m_fScaleHeight), "卸下装备"))
                        {
                            playerConfig.weaponStr = 0;
                            PlayerPrefs.SetString("wear", selectionGridInt + "#" + wear[1]);
                        }
                    }

                    // Names and the selected item are reloaded only when the tab or cell changes.
                    // The last items.id call leaves the selected item loaded for itemDescription;
                    // cell 0, or a cell past the end of the list, loads id 0.
                    if (selectionGridInt != selectionGridIntSave || toolbarIntSave != toolbarInt)
                    {
                        selectionStrings = new[]
                        {
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty
                        };
                        for (var i = 1; i <= weaponID.Count; i++)
                        {
                            items.id(weaponID[i - 1]);
                            selectionStrings[i] = items.itemName;
                        }

                        toolbarIntSave = toolbarInt;
                        selectionGridIntSave = selectionGridInt;
                        if (selectionGridInt <= weaponID.Count && selectionGridInt != 0)
                        {
                            items.id(weaponID[selectionGridInt - 1]);
                        }
                        else
                        {
                            items.id(0);
                        }
                    }

                    // itemDescription draws from whatever items.id loaded last.
                    if (selectionGridInt != 0)
                    {
                        itemDescription();
                    }

                    break;
                }
                // The armor tab mirrors the weapon tab, using 'wear' slot 1, armorID and
                // weaponDef.
                case 1:
                {
                    if (toolbarTmp != toolbarInt)
                    {
                        selectionGridInt = int.Parse(wear[1]);
                        toolbarTmp = toolbarInt;
                    }

                    if (selectionGridInt == 0)
                    {
                        GUI.Box(
                            new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth,
                                250f * m_fScaleHeight), string.Empty);
                        if (GUI.Button(
                                new Rect(700f * m_fScaleWidth, 200f * m_fScaleHeight, 200f * m_fScaleWidth,
                                    50f * m_fScaleHeight), "卸下装备"))
                        {
                            playerConfig.weaponDef = 0;
                            PlayerPrefs.SetString("wear", wear[0] + "#" + selectionGridInt);
                        }
                    }

                    if (selectionGridInt != selectionGridIntSave || toolbarIntSave != toolbarInt)
                    {
                        selectionStrings = new[]
                        {
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty
                        };
                        if (toolbarInt == 1)
                        {
                            for (var j = 1; j <= armorID.Count; j++)
                            {
                                items.id(armorID[j - 1]);
                                selectionStrings[j] = items.itemName;
                            }
                        }

                        toolbarIntSave = toolbarInt;
                        selectionGridIntSave = selectionGridInt;
                        if (selectionGridInt <= armorID.Count && selectionGridInt != 0)
                        {
                            items.id(armorID[selectionGridInt - 1]);
                        }
                        else
                        {
                            items.id(0);
                        }
                    }

                    if (selectionGridInt != 0)
                    {
                        itemDescription();
                    }

                    break;
                }
                case 2:
                {
                    // The materials tab never updates toolbarTmp. Going back to the tab entered
                    // last therefore keeps the current cell index instead of jumping to the
                    // equipped item.
                    if (selectionGridInt != selectionGridIntSave || toolbarIntSave != toolbarInt)
                    {
                        selectionStrings = new[]
                        {
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty,
                            string.Empty
                        };
                        toolbarIntSave = toolbarInt;
                        selectionGridIntSave = selectionGridInt;
                        var material = PlayerPrefs.GetString("material").Split('#');
                        var cell = 0;
                        // Materials with count 0 are skipped, so grid cells are packed. cell counts
                        // shown cells while 1001 + k keeps the slot's item id; Length - 1 skips
                        // the empty part after the trailing '#'.
                        for (var k = 0; k < material.Length - 1; k++)
                        {
                            if (int.Parse(material[k]) != 0)
                            {
                                // Every filled material cell gets the same label, and
                                // itemDescription uses that label to tell filled cells from blank
                                // ones.
                                selectionStrings[cell] = "图标";
                                if (selectionGridInt == cell)
                                {
                                    items.id(1001 + k);
                                    // items.num is set after the id call, so it holds the saved
                                    // count for this slot.
                                    items.num = int.Parse(material[k]);
                                }

                                cell++;
                            }
                        }
                    }

                    // Unlike the equipment tabs, this tab draws the description even for cell 0.
                    itemDescription();
                    break;
                }
            }

            GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.button.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            // Attack and defence totals from playerConfig, shown under the equipment.
            GUI.Label(new Rect(700f * m_fScaleWidth, 400f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight), "STR:" + playerConfig.playerStr + " DEF:" + playerConfig.playerDef);
            var wearStrings = PlayerPrefs.GetString("wear").Split('#');
            // The equipped names are cached and reloaded only when "wear" changes, because
            // items.id overwrites the shared item state; the selected item is then reloaded.
            if (saveWeapon != int.Parse(wearStrings[0]))
            {
                if (int.Parse(wearStrings[0]) - 1 >= 0)
                {
                    items.id(weaponID[int.Parse(wearStrings[0]) - 1]);
                    saveWeaponName = items.itemName;
                    saveWeapon = int.Parse(wearStrings[0]);
                    // -1 never equals a grid index, which is what makes the tab code reload on its
                    // next pass.
                    selectionGridIntSave = -1;
                }
                else
                {
                    saveWeaponName = string.Empty;
                    saveWeapon = int.Parse(wearStrings[0]);
                }
            }

            // The armor cache works the same way, using slot 1 and armorID.
            if (saveArmor != int.Parse(wearStrings[1]))
            {
                if (int.Parse(wearStrings[1]) - 1 >= 0)
                {
                    items.id(armorID[int.Parse(wearStrings[1]) - 1]);
                    saveArmorName = items.itemName;
                    saveArmor = int.Parse(wearStrings[1]);
                    selectionGridIntSave = -1;
                }
                else
                {
                    saveArmorName = string.Empty;
                    saveArmor = int.Parse(wearStrings[1]);
                }
            }

            GUI.Label(
                new Rect(700f * m_fScaleWidth, 450f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                saveWeaponName);
            GUI.Label(
                new Rect(800f * m_fScaleWidth, 450f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                saveArmorName);
            GUI.EndGroup();
        }

        if (setupBox)
        {
            GUI.BeginGroup(new Rect(0f, 0f, Screen.width, Screen.height));
            GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            GUI.Box(new Rect(0f, 0f, Screen.width, 50f * m_fScaleHeight), "设置");
            GUI.skin.button.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
            if (GUI.Button(
                    new Rect(900f * m_fScaleWidth, 5f * m_fScaleHeight, 35f * m_fScaleWidth, 35f * m_fScaleHeight),
                    "X"))
            {
                StartCoroutine(setupScreen());
            }

            GUI.Box(new Rect(0f, 50f * m_fScaleHeight, Screen.width, 490f * m_fScaleHeight), string.Empty);
            // Exactly one of the two sound buttons is drawn, chosen by gameConfig.musicClose.
            // Pressing it flips that flag, saves 1 for off or 0 for on under 'musicClose', and
            // sets musicContinue.valueChange.
            if (gameConfig.musicClose && GUI.Button(
                    new Rect(380f * m_fScaleWidth, 200f * m_fScaleHeight, 200f * m_fScaleWidth, 80f * m_fScaleHeight),
                    "声音：关"))
            {
                musicContinue.valueChange = true;
                gameConfig.musicClose = false;
                PlayerPrefs.SetInt("musicClose", 0);
            }

            if (!gameConfig.musicClose && GUI.Button(new Rect(380f * m_fScaleWidth, 200f * m_fScaleHeight,
                        200f * m_fScaleWidth, 80f * m_fScaleHeight),
                    "声音：开"))
            {
                musicContinue.valueChange = true;
                gameConfig.musicClose = true;
                PlayerPrefs.SetInt("musicClose", 1);
            }

            GUI.Label(new Rect(180f * m_fScaleWidth, 400f * m_fScaleHeight, 600f * m_fScaleWidth,
                    50f * m_fScaleHeight),
                "了解游戏最新情报可添加官方微博 新浪@terobigames");
            GUI.Label(new Rect(180f * m_fScaleWidth, 440f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "官方网站 www.peldalio.example");
            if (GUI.Button(
                    new Rect(380f * m_fScaleWidth, 300f * m_fScaleHeight, 200f * m_fScaleWidth, 80f * m_fScaleHeight),
                    "开发人员名单"))
            {
                // Credits are drawn after settings, so they cover it, while setupBox stays set
                // underneath.
                staff = true;
            }

            GUI.EndGroup();
        }

        if (staff)
        {
            GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            GUI.Box(new Rect(0f, 0f, Screen.width, 50f * m_fScaleHeight), "开发者名单");
            GUI.skin.button.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
            if (GUI.Button(
                    new Rect(900f * m_fScaleWidth, 5f * m_fScaleHeight, 35f * m_fScaleWidth, 35f * m_fScaleHeight),
                    "X"))
            {
            }

            GUI.Box(new Rect(0f, 50f * m_fScaleHeight, Screen.width, 490f * m_fScaleHeight), string.Empty);
            GUI.Label(new Rect(380f * m_fScaleWidth, 80f * m_fScaleHeight, 600f * m_fScaleWidth, 50f * m_fScaleHeight), "成员甲");
            GUI.Label(new Rect(440f * m_fScaleWidth, 110f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【程序/剧本/音乐/关卡设计】");
            GUI.Label(new Rect(380f * m_fScaleWidth, 150f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "成员乙");
            GUI.Label(new Rect(440f * m_fScaleWidth, 180f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【角色立绘】");
            GUI.Label(new Rect(380f * m_fScaleWidth, 220f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "成员丙");
            GUI.Label(new Rect(440f * m_fScaleWidth, 250f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【美术指导、场景、UI、怪物、系统设计】");
            GUI.Label(new Rect(380f * m_fScaleWidth, 290f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "成员丁");
            GUI.Label(new Rect(440f * m_fScaleWidth, 330f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【迷宫美术设计】");
            GUI.Label(new Rect(380f * m_fScaleWidth, 370f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "成员戊");
            GUI.Label(new Rect(440f * m_fScaleWidth, 400f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【音乐与音效】");
            GUI.Label(new Rect(380f * m_fScaleWidth, 440f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "成员己");
            GUI.Label(new Rect(440f * m_fScaleWidth, 470f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "【剧本、测试】");
            // This button is the way back from credits to settings.
            if (GUI.Button(
                    new Rect(5f * m_fScaleWidth, 5f * m_fScaleHeight, 200f * m_fScaleWidth, 40f * m_fScaleHeight),
                    "返回设置"))
            {
                staff = false;
            }
        }

        if (tipBox)
        {
            tipFloat = false;
            GUI.skin = topUIBank;
            // Drawn only while the current scene name differs from the one tipsBox recorded.
            if (sences != playerConfig.sences)
            {
                GUI.Box(
                    new Rect(250f * m_fScaleWidth, 150f * m_fScaleHeight, 500f * m_fScaleWidth,
                        300f * m_fScaleHeight), tipsName);
                GUI.skin.label.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
                GUI.Label(
                    new Rect(260f * m_fScaleWidth, 200f * m_fScaleHeight, 480f * m_fScaleWidth,
                        200f * m_fScaleHeight), tipsTips);
                GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
                if (GUI.Button(
                        new Rect(450f * m_fScaleWidth, 380f * m_fScaleHeight, 100f * m_fScaleWidth,
                            40f * m_fScaleHeight), "确定"))
                {
                    tipBox = false;
                }
            }
        }

        // This notice has no scene check and shows wherever it is raised.
        if (tipBoxThen)
        {
            tipFloat = false;
            GUI.skin = topUIBank;
            GUI.Box(
                new Rect(250f * m_fScaleWidth, 150f * m_fScaleHeight, 500f * m_fScaleWidth,
                    300f * m_fScaleHeight), tipsName);
            GUI.skin.label.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
            GUI.Label(
                new Rect(260f * m_fScaleWidth, 200f * m_fScaleHeight, 480f * m_fScaleWidth, 200f * m_fScaleHeight),
                tipsTips);
            GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
            if (GUI.Button(
                    new Rect(450f * m_fScaleWidth, 380f * m_fScaleHeight, 100f * m_fScaleWidth, 40f * m_fScaleHeight),
                    "确定"))
            {
                tipBoxThen = false;
            }
        }

        // Confirm dialog; like tipBox, it draws only while the scene differs from the one tipsBox
        // recorded.
        if (tipBoxTorF)
        {
            tipFloat = false;
            GUI.skin = topUIBank;
            if (sences != playerConfig.sences)
            {
                GUI.Box(
                    new Rect(250f * m_fScaleWidth, 150f * m_fScaleHeight, 500f * m_fScaleWidth,
                        300f * m_fScaleHeight), tipsName);
                GUI.skin.label.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
                GUI.Label(
                    new Rect(260f * m_fScaleWidth, 200f * m_fScaleHeight, 490f * m_fScaleWidth,
                        200f * m_fScaleHeight), tipsTips);
                GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
                if (GUI.Button(
                        new Rect(550f * m_fScaleWidth, 390f * m_fScaleHeight, 100f * m_fScaleWidth,
                            40f * m_fScaleHeight), "确定"))
                {
                    // SendMessage calls the method named by tipTrue on every component of this
                    // GameObject, private methods included.
                    SendMessage(tipTrue);
                    tipBoxTorF = false;
                }

                if (GUI.Button(
                        new Rect(350f * m_fScaleWidth, 390f * m_fScaleHeight, 100f * m_fScaleWidth,
                            40f * m_fScaleHeight), "取消"))
                {
                    tipBoxTorF = false;
                }
            }
        }

        if (tipFloat)
        {
            // A tipY at or below 100, including the initial 0, restarts the text at 400 and
            // records nextTime. The Lerp then spans 2 s: after 1 s tipY is 250, and at 2 s it
            // reaches 100 and tipFloat clears.
            if (tipY <= 100f)
            {
                nextTime = Time.time;
                tipY = 400f;
            }

            tipY = Mathf.Lerp(400f, 100f, (Time.time - nextTime) * 0.5f);
            // A black copy one unit lower and to the right acts as a shadow under the white text.
            GUI.color = new Color(0f, 0f, 0f, 1f);
            GUI.Label(
                new Rect(401f * m_fScaleWidth, (tipY + 1f) * m_fScaleHeight, 400f * m_fScaleWidth,
                    200f * m_fScaleHeight), tipsTips);
            GUI.color = new Color(1f, 1f, 1f, 1f);
            GUI.Label(
                new Rect(400f * m_fScaleWidth, tipY * m_fScaleHeight, 400f * m_fScaleWidth, 200f * m_fScaleHeight),
                tipsTips);
            if (tipY <= 100f)
            {
                tipFloat = false;
            }
        }

        // The potion panel stays open after a potion is used and closes only through its X.
        if (vitMode)
        {
            GUI.skin = topUIBank;
            GUI.color = new Color(1f, 1f, 1f, 0.8f);
            GUI.Box(
                new Rect(200f * m_fScaleWidth, 100f * m_fScaleHeight, 600f * m_fScaleWidth, 400f * m_fScaleHeight),
                string.Empty);
            GUI.Label(new Rect(450f * m_fScaleWidth, 120f * m_fScaleHeight, 600f * m_fScaleWidth,
                50f * m_fScaleHeight), "选择药品");
            if (GUI.Button(
                    new Rect(740f * m_fScaleWidth, 110f * m_fScaleHeight, 40f * m_fScaleWidth, 40f * m_fScaleHeight),
                    "X"))
            {
                CharacterMove.canMove = true;
                vitMode = false;
            }

            // Rebuilt from PlayerPrefs every frame, so counts update right after a potion is used.
            var drug = PlayerPrefs.GetString("drug");
            var drugs = drug.Split('#');
            var row = 0;
            // Potion slots map to item ids 2001 + index, and only class 3 items (stamina) get a
            // button; row places each button 65 units below the one before.
            for (var l = 0; l < drugs.Length - 1; l++)
            {
                items.id(2001 + l);
                if (items.itemClass == 3)
                {
                    row++;
                    if (GUI.Button(
                            new Rect(350f * m_fScaleWidth, (150 + row * 65) * m_fScaleHeight,
                                300f * m_fScaleWidth, 60f * m_fScaleHeight),
                            items.itemName + string.Empty + drugs[l] + "瓶"))
                    {
                        // Using a potion adds its effect to stamina, saves it, lowers that slot by
                        // one and rewrites 'drug' with a trailing '#'. '3#0#1#2#5#0#' with slot 4
                        // used becomes '3#0#1#2#4#0#'. Stamina is then capped at 30 + 2 * level,
                        // so at level 5 a result of 45 becomes 40.
                        if (int.Parse(drugs[l]) > 0)
                        {
                            gameConfig.Vit += items.effect;
                            PlayerPrefs.SetInt("Vit", gameConfig.Vit);
                            drugs[l] = (int.Parse(drugs[l]) - 1).ToString();
                            drug = string.Empty;
                            for (l = 0; l < drugs.Length - 1; l++)
                            {
                                drug = drug + drugs[l] + "#";
                            }

                            PlayerPrefs.SetString("drug", drug);
                            if (gameConfig.Vit > 30 + 2 * gameConfig.level)
                            {
                                gameConfig.Vit = 30 + 2 * gameConfig.level;
                            }
                        }
                    }
                }
            }
        }

        // Exhaustion is read from the saved 'Vit', not from gameConfig.Vit, and it blocks movement
        // outside battle. The prompt is hidden while the potion panel, bag, settings or a confirm
        // dialog is open.
        if (PlayerPrefs.GetInt("Vit") <= 0 && Application.loadedLevelName != "battle")
        {
            CharacterMove.canMove = false;
            if (!vitMode && !itemBox && !tipBoxTorF && !setupBox)
            {
                GUI.skin = batUISkin;
                GUI.skin.button.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
                GUI.color = new Color(1f, 1f, 1f, 0.8f);
                GUI.Box(new Rect(180f * m_fScaleWidth, 100f * m_fScaleHeight, 600f * m_fScaleWidth,
                        400f * m_fScaleHeight),
                    string.Empty);
                GUI.Label(new Rect(200f * m_fScaleWidth, 100f * m_fScaleHeight, 580f * m_fScaleWidth,
                    50f * m_fScaleHeight), "体力已用尽");
                if (GUI.Button(
                        new Rect(250f * m_fScaleWidth, 200f * m_fScaleHeight, 480f * m_fScaleWidth,
                            60f * m_fScaleHeight), "搭帐篷休息：体力恢复10，天数+1"))
                {
                    // The tent adds 10 to the saved stamina, advances a day and lowers rentDay by
                    // 1 without changing scene.
                    PlayerPrefs.SetInt("Vit", gameConfig.Vit + 10);
                    dayAtferDay();
                    PlayerPrefs.SetInt("rentDay", PlayerPrefs.GetInt("rentDay") - 1);
                }

                if (GUI.Button(
                        new Rect(250f * m_fScaleWidth, 300f * m_fScaleHeight, 480f * m_fScaleWidth,
                            60f * m_fScaleHeight),
                        "回家：体力全回复，天数+1"))
                {
                    // Going home restores stamina and costs a day through goHome.
                    goHome();
                }

                GUI.skin.label.fontSize = (int)Mathf.Round(20f * m_fScaleWidth);
                GUI.Label(
                    new Rect(190f * m_fScaleWidth, 400f * m_fScaleHeight, 600f * m_fScaleWidth,
                        50f * m_fScaleHeight), "也可以选择补充体力进行补充");
            }
        }

        // Movement comes back only with stamina above 0 and the bag, the potion panel and every tip
        // box closed. This runs after the blocks above, so it decides movement for the frame.
        if (PlayerPrefs.GetInt("Vit") > 0 && !itemBox && !vitMode && !tipBox && !tipBoxThen && !tipBoxTorF)
        {
            CharacterMove.canMove = true;
        }
    }

    /// <summary>
    /// Unity runs Update before OnGUI each frame, so the scale factors are current for layout.
    /// Mathf.Round on an int width changes nothing; 1280 by 720 gives 1.333 on both axes.
    /// </summary>
    private void Update()
    {
        m_fScaleWidth = Mathf.Round(Screen.width) / m_fScreenWidth;
        m_fScaleHeight = Mathf.Round(Screen.height) / m_fScreenHeight;
        // While changeScene fades the music out, volume goes from 0.9 to 0 over about 0.77 s (1 / 1.3),
        // e.g. 0.45 at 0.385 s. nextTime is taken once on the first frame of the fade.
        if (mCheck)
        {
            if (nextCheck)
            {
                nextTime = Time.time;
                nextCheck = false;
            }

            musicContinue.clone.GetComponent<AudioSource>().volume = Mathf.Lerp(0.9f, 0f, (Time.time - nextTime) * 1.3f);
        }
    }

    /// <summary>
    /// Toggles the bag behind a 0.6 s fade: the click plays, the camera fades out, touchCheck hides
    /// navigation, the flag flips, then the camera fades in. The bag button and the X both use this
    /// one coroutine. Setting toolbarTmp to -1 makes the next weapon or armor tab visit jump to the
    /// equipped cell.
    /// </summary>
    private System.Collections.IEnumerator itemScreen()
    {
        Camera.main.GetComponent<AudioSource>().clip = click;
        Camera.main.GetComponent<AudioSource>().Play();
        Camera.main.SendMessage("fadeOut");
        touchCheck = true;
        yield return new WaitForSeconds(0.6f);
        toolbarTmp = -1;
        if (itemBox)
        {
            itemBox = false;
        }
        else
        {
            itemBox = true;
        }

        Camera.main.SendMessage("fadeIn");
        touchCheck = false;
    }

    /// <summary>
    /// Same fade pattern as itemScreen, for settings. Closing also clears the credits flag, so the
    /// next opening shows settings rather than credits.
    /// </summary>
    private System.Collections.IEnumerator setupScreen()
    {
        Camera.main.GetComponent<AudioSource>().clip = click;
        Camera.main.GetComponent<AudioSource>().Play();
        Camera.main.SendMessage("fadeOut");
        touchCheck = true;
        yield return new WaitForSeconds(0.6f);
        if (setupBox)
        {
            setupBox = false;
            staff = false;
        }
        else
        {
            setupBox = true;
        }

        Camera.main.SendMessage("fadeIn");
        touchCheck = false;
    }

    /// <summary>
    /// Static, so callers start it on their own MonoBehaviour. It fades the camera, plays sound
    /// (null by default), clears pending event ids and waits one second before loading. musicCheck
    /// true sets mCheck so Update fades the volume during that second, then destroys the music
    /// object and clears musicPlayed. False keeps the music object alive across the load instead.
    /// Flags are reset and movement re-enabled just before Application.LoadLevel.
    /// </summary>
    public static System.Collections.IEnumerator changeScene(string sences, bool musicCheck = true,
        AudioClip sound = null)
    {
        Camera.main.SendMessage("fadeOut");
        touchCheck = true;
        Camera.main.GetComponent<AudioSource>().clip = sound;
        Camera.main.GetComponent<AudioSource>().Play();
        playerConfig.eventId.Clear();
        if (!musicCheck)
        {
            yield return new WaitForSeconds(1f);
            // DontDestroyOnLoad keeps the music object, so the track carries into the next scene.
            DontDestroyOnLoad(musicContinue.clone);
        }
        else
        {
            mCheck = true;
            yield return new WaitForSeconds(1f);
            Destroy(musicContinue.clone);
            musicContinue.musicPlayed = false;
        }

        // mCheck drops here, which ends the Update fade on the frame the load begins.
        mCheck = false;
        touchCheck = false;
        CharacterMove.canMove = true;
        Application.LoadLevel(sences);
    }

    /// <summary>
    /// Resets star.eventIdSave, drifts market prices, clears event ids, destroys the music object,
    /// plays sleepSound and fades out. It then waits for the length of the clip on this
    /// GameObject's own AudioSource, adds 100 to the saved stamina, advances the day and lowers
    /// rentDay by 1.
    /// </summary>
    private System.Collections.IEnumerator sleep()
    {
        star.eventIdSave = 0;
        sleepMarketPriceRecover();
        playerConfig.eventId.Clear();
        Destroy(musicContinue.clone);
        touchCheck = true;
        startBox = false;
        Camera.main.GetComponent<AudioSource>().clip = sleepSound;
        Camera.main.GetComponent<AudioSource>().Play();
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        musicContinue.musicPlayed = false;
        PlayerPrefs.SetInt("Vit", gameConfig.Vit + 100);
        dayAtferDay();
        PlayerPrefs.SetInt("rentDay", PlayerPrefs.GetInt("rentDay") - 1);
        touchCheck = false;
        // Some story stages move on during sleep: 112 to 113, 114 to 115 and 119 to 201, each
        // before loading 'story1'. Stage 205 loads 'story1' without changing the stage, and every
        // other stage reloads the scene named by the saved 'sences' string.
        switch (PlayerPrefs.GetInt("story"))
        {
            case 112:
                PlayerPrefs.SetInt("story", 113);
                Application.LoadLevel("story1");
                break;
            case 114:
                PlayerPrefs.SetInt("story", 115);
                Application.LoadLevel("story1");
                break;
            case 119:
                PlayerPrefs.SetInt("story", 201);
                Application.LoadLevel("story1");
                break;
            case 205:
                Application.LoadLevel("story1");
                break;
            default:
                Application.LoadLevel(PlayerPrefs.GetString("sences"));
                break;
        }
    }

    /// <summary>
    /// Records the current scene and raises tipBox. The box then shows only once
    /// playerConfig.sences holds a different value.
    /// </summary>
    private void tipsBox()
    {
        sences = playerConfig.sences;
        tipBox = true;
    }

    /// <summary>
    /// Draws the details box for the item that items.id loaded last, so callers must load the
    /// selected item first. Weapons (class 0) and armor (class 1) with a nonzero effect get an
    /// equip button, which writes the 1-based cell into their 'wear' slot and sets the matching
    /// bonus. Any item whose effect is 0 gets an empty box, which materials then draw over.
    /// </summary>
    private void itemDescription()
    {
        GUI.skin.label.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        GUI.skin.button.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        GUI.skin.box.fontSize = (int)Mathf.Round(30f * m_fScaleWidth);
        var wear = PlayerPrefs.GetString("wear").Split('#');
        if (items.effect != 0)
        {
            if (items.itemClass == 0)
            {
                GUI.Box(new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight), items.itemName + " STR + " + items.effect);
                if (GUI.Button(new Rect(700f * m_fScaleWidth, 280f * m_fScaleHeight, 200f * m_fScaleWidth, 50f * m_fScaleHeight), "装备"))
                {
                    playerConfig.weaponStr = items.effect;
                    // selectionGridInt is the 1-based weaponID position, the same form Start reads
                    // back, so '0#1' with cell 3 selected becomes '3#1'.
                    PlayerPrefs.SetString("wear", selectionGridInt + "#" + wear[1]);
                }
            }

            if (items.itemClass == 1)
            {
                GUI.Box(
                    new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                    items.itemName + " DEF + " + items.effect);
                if (GUI.Button(
                        new Rect(700f * m_fScaleWidth, 280f * m_fScaleHeight, 200f * m_fScaleWidth,
                            50f * m_fScaleHeight), "装备"))
                {
                    playerConfig.weaponDef = items.effect;
                    PlayerPrefs.SetString("wear", wear[0] + "#" + selectionGridInt);
                }
            }
        }
        else
        {
            GUI.Box(new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                string.Empty);
        }

        // Materials show details only on the materials tab, and only on cells the materials loop
        // labelled; blank cells get an empty box.
        if (items.itemClass == 4 && toolbarInt == 2)
        {
            if (selectionStrings[selectionGridInt] == "图标")
            {
                var material = PlayerPrefs.GetString("material").Split('#');
                // The count is picked by comparing item names to fixed material slots 0-4; a
                // material with any other name keeps the num the materials tab read for it.
                if (items.itemName == "怪之皮")
                {
                    items.num = int.Parse(material[0]);
                }

                if (items.itemName == "怪之骨")
                {
                    items.num = int.Parse(material[1]);
                }

                if (items.itemName == "怪之牙")
                {
                    items.num = int.Parse(material[2]);
                }

                if (items.itemName == "木材")
                {
                    items.num = int.Parse(material[3]);
                }

                if (items.itemName == "普通药草")
                {
                    items.num = int.Parse(material[4]);
                }

                GUI.Box(
                    new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                    string.Empty);
                GUI.Label(new Rect(660f * m_fScaleWidth, 105f * m_fScaleHeight, 280f * m_fScaleWidth, 250f * m_fScaleHeight), items.itemName + "\r\n\r\n" + items.description);
                GUI.Label(new Rect(660f * m_fScaleWidth, 280f * m_fScaleHeight, 280f * m_fScaleWidth, 250f * m_fScaleHeight), "拥有个数：" + items.num);
            }
            else
            {
                GUI.Box(
                    new Rect(650f * m_fScaleWidth, 100f * m_fScaleHeight, 300f * m_fScaleWidth, 250f * m_fScaleHeight),
                    string.Empty);
            }
        }
    }

    /// <summary>
    /// Drifts each saved market rate for the new day. 'saveGains' holds 'name,rate#' entries.
    /// Random.Range(-2, 5) on ints returns -2 to 4, so each rate moves by -0.02 to +0.04 and is
    /// then clamped to 0.1..2.0; a rate of 1.98 rolling 4 gives 2.02, clamped to 2. The result is
    /// written to both 'gains' and 'saveGains'.
    /// </summary>
    private void sleepMarketPriceRecover()
    {
        var gains = PlayerPrefs.GetString("saveGains");
        var entries = gains.Split('#');
        gains = string.Empty;
        // Length - 1 skips the empty piece after the final '#'.
        for (var i = 0; i < entries.Length - 1; i++)
        {
            var entry = entries[i].Split(',');
            var rate = float.Parse(entry[1], System.Globalization.CultureInfo.InvariantCulture) + UnityEngine.Random.Range(-2, 5) * 0.01f;
            if (rate < 0.1)
            {
                rate = 0.1f;
            }

            if (rate > 2.0)
            {
                rate = 2f;
            }

            gains = gains + entry[0] + ",";
            // Written and read with '.' whatever the culture, so it never clashes with the ','
            // separator.
            gains = gains + rate.ToString(System.Globalization.CultureInfo.InvariantCulture) + "#";
        }

        PlayerPrefs.SetString("gains", gains);
        PlayerPrefs.SetString("saveGains", gains);
    }

    /// <summary>
    /// Advances the calendar by one day, with February always 28 days long. Month rollovers run
    /// before the year check, so 31 December becomes day 32, then month 13 day 1, then 1 January of
    /// the next year. The new date is saved and 'foodEat' is reset to 0.
    /// </summary>
    private void dayAtferDay()
    {
        gameConfig.t_day++;
        if (gameConfig.t_month == 1 || gameConfig.t_month == 3 || gameConfig.t_month == 5 || gameConfig.t_month == 7 ||
            gameConfig.t_month == 8 || gameConfig.t_month == 10 || gameConfig.t_month == 12)
        {
            if (gameConfig.t_day > 31)
            {
                gameConfig.t_month++;
                gameConfig.t_day = 1;
            }
        }

        if (gameConfig.t_month == 4 || gameConfig.t_month == 6 || gameConfig.t_month == 9 || gameConfig.t_month == 11)
        {
            if (gameConfig.t_day > 30)
            {
                gameConfig.t_month++;
                gameConfig.t_day = 1;
            }
        }

        if (gameConfig.t_month == 2 && gameConfig.t_day > 28)
        {
            gameConfig.t_month++;
            gameConfig.t_day = 1;
        }

        if (gameConfig.t_month > 12)
        {
            gameConfig.t_year++;
            gameConfig.t_month = 1;
        }

        daily = gameConfig.t_year + "#" + gameConfig.t_month + "#" + gameConfig.t_day;
        PlayerPrefs.SetString("daily", daily);
        PlayerPrefs.SetInt("foodEat", 0);
    }

    /// <summary>
    /// Reads the saved 'daily' as year, month and day. The string must hold three integers
    /// separated by '#', or int.Parse throws.
    /// </summary>
    private void getDaily()
    {
        daily = PlayerPrefs.GetString("daily");
        var date = daily.Split('#');
        gameConfig.t_year = int.Parse(date[0]);
        gameConfig.t_month = int.Parse(date[1]);
        gameConfig.t_day = int.Parse(date[2]);
    }

    /// <summary>
    /// Puts the camera point back to its default before the load. It then adds 100 to the saved
    /// stamina, advances the day, lowers rentDay by 1, clears event ids and returns home with a
    /// music fade. The exhaustion prompt calls it directly, and the confirm dialog calls it by
    /// name.
    /// </summary>
    private void goHome()
    {
        playerConfig.cameraPoint = new Vector3(0f, 0f, -10f);
        PlayerPrefs.SetInt("Vit", gameConfig.Vit + 100);
        dayAtferDay();
        PlayerPrefs.SetInt("rentDay", PlayerPrefs.GetInt("rentDay") - 1);
        playerConfig.eventId.Clear();
        StartCoroutine(changeScene("home", true, click));
    }

    /// <summary>
    /// Reached directly when no supply warning applies, or by name through tipTrue when the player
    /// confirms a warning.
    /// </summary>
    private void gotoworld()
    {
        StartCoroutine(changeScene("worldmap", true, click));
    }
}
