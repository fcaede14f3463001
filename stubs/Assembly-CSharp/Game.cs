// Stand-in for the game's own assembly (Assembly-CSharp), not the real game: plain data holders
// with the fields the mod reads and writes, and the few calls it makes doing the plain state
// change their names say. A host (the example program or a test) builds the scenes from these.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum States
{
    Start,
    PlayerControl,
    Checkpoint
}

public enum Portal
{
    None,
    FLOORPLANS
}

public enum FloorIcon
{
    None,
    Portal
}

public static class GCS
{
    public static string customLevelId;
    public static string internalLevelName;
}

public class scrLevelMaker
{
    public bool isgameworld;
    public List<scrFloor> listFloors = new List<scrFloor>();
}

public static class ADOBase
{
    public static scrLevelMaker lm;
    public static string currentLevel;
}

/// <summary>Looked up by the mod through typeof(scrController).Assembly; holds nothing here.</summary>
public class RDConstants
{
}

public class scrPlayer
{
    public bool auto;
}

public class scrPlanetarySystem
{
    public bool isCW = true;
}

public class PlanetSprite
{
    public SpriteRenderer meshRenderer;
}

public class PlanetRenderer : MonoBehaviour
{
    public PlanetSprite sprite;
    public Color planetColor = Color.white;
    public Color tailColor = Color.white;

    public Color GetPlanetColor()
    {
        return planetColor;
    }

    public Color GetTailColor()
    {
        return tailColor;
    }
}

public class scrPlanet : MonoBehaviour
{
    public PlanetRenderer planetRenderer;
}

public class scrColorPlanet : MonoBehaviour
{
}

public class FloorRenderer : MonoBehaviour
{
    public Color color = Color.white;
    public Color cachedColor = Color.white;
    public Color deselectedColor = Color.white;
    public int sortingOrder;
}

public class scrFloor : MonoBehaviour
{
    public bool isportal;
    public bool isLandable = true;
    public Portal levelnumber;
    public string arguments = "";
    public bool usedCustomFloorIcon;
    public FloorIcon floorIcon;
    public SpriteRenderer iconsprite;
    public FloorRenderer floorRenderer;
    public SpriteRenderer legacyFloorSpriteRenderer;
    public SpriteRenderer topGlow;
    public SpriteRenderer bottomGlow;

    /// <summary>Shows the portal icon exactly while the floor is a portal.</summary>
    public void CheckPortalSprite()
    {
        if (iconsprite != null)
        {
            iconsprite.gameObject.SetActive(isportal);
        }
    }
}

public class scrController : MonoBehaviour
{
    public static scrController instance;
    public scrPlanet planetRed;
    public scrPlanet planetBlue;
    public scrPlanet chosenPlanet;
    public scrPlayer playerOne = new scrPlayer();
    public scrPlanetarySystem planetarySystem = new scrPlanetarySystem();
    public scrFloor currFloor;
    public States currentState;
    public bool levelWasSkipped;
    public string levelName;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Enters a level: the game scene is loaded with the level as the internal level name, the
    /// controller and its planets come along, the scene gets its main camera and its game and UI
    /// controllers, the level's floors make a game world, and the level waits in the Start state.
    /// </summary>
    public void EnterLevel(string levelName, bool isSpeedTrial)
    {
        GCS.internalLevelName = levelName;
        DontDestroyOnLoad(transform.root.gameObject);
        SceneManager.LoadScene("scnGame");
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 0f, -10f);
        GameObject level = new GameObject("Level");
        level.AddComponent<scnGame>().levelPath = levelName;
        level.AddComponent<scrUIController>();
        ADOBase.lm = new scrLevelMaker { isgameworld = true };
        for (int index = 0; index < 8; index++)
        {
            scrFloor floor = new GameObject("Floor " + index).AddComponent<scrFloor>();
            floor.transform.position = new Vector3(index, 0f, 0f);
            ADOBase.lm.listFloors.Add(floor);
        }
        currFloor = ADOBase.lm.listFloors[0];
        currentState = States.Start;
    }

    /// <summary>Leaves the Start state: the player now has control.</summary>
    public void ChangeToStartState()
    {
        currentState = States.PlayerControl;
    }
}

public class scrUIController : MonoBehaviour
{
    public static scrUIController instance;

    private void Awake()
    {
        instance = this;
    }

    public void ToggleAutoplay()
    {
        scrController.instance.playerOne.auto = !scrController.instance.playerOne.auto;
    }
}

public class LevelSelectBase : MonoBehaviour
{
    public static LevelSelectBase instance;

    private void Awake()
    {
        instance = this;
    }
}

public class scnLevelSelect : MonoBehaviour
{
    public static scnLevelSelect instance;

    private void Awake()
    {
        instance = this;
    }
}

public class scnGame : MonoBehaviour
{
    public static scnGame instance;
    public string levelPath;

    private void Awake()
    {
        instance = this;
    }
}
