// The game's part of the example host: a level-select scene built from the game stand-in's types,
// with two planets on a row of floors, the floorplan portal at the row's end, and the chosen planet
// orbiting the other one.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace RealtimeHub.Example
{
    public static class GameWorld
    {
        /// <summary>The cell of the floorplan portal, at the east end of the row of floors.</summary>
        public static readonly Vector2 PortalCell = new Vector2(3f, 0f);

        private static float angle;
        private static float travelled;

        public static scrController BuildLevelSelect()
        {
            SceneManager.LoadScene("scnLevelSelect");
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0f, 0f, -10f);
            GameObject levelSelect = new GameObject("LevelSelect");
            levelSelect.AddComponent<LevelSelectBase>();
            levelSelect.AddComponent<scnLevelSelect>();
            scrController controller = new GameObject("Controller").AddComponent<scrController>();
            controller.planetRed = BuildPlanet(controller.transform, "PlanetRed", new Color(1f, 0.2f, 0.2f, 1f), Vector3.zero);
            controller.planetBlue = BuildPlanet(controller.transform, "PlanetBlue", new Color(0.2f, 0.3f, 1f, 1f), Vector3.right);
            controller.chosenPlanet = controller.planetBlue;
            for (int x = -2; x <= 2; x++)
            {
                scrFloor floor = BuildFloor(new Vector2(x, 0f));
                if (x == 0) controller.currFloor = floor;
            }
            scrFloor portal = BuildFloor(PortalCell);
            portal.name = "Floorplan portal";
            portal.isportal = true;
            portal.levelnumber = Portal.FLOORPLANS;
            portal.iconsprite.sprite = Sprite.Create(SolidTexture(Color.white), new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f), 4f);
            return controller;
        }

        /// <summary>
        /// Turns the chosen planet half a circle a second around the other one; after each half
        /// circle the planets swap, so both move on, as in the game.
        /// </summary>
        public static void Orbit(scrController controller, float deltaTime)
        {
            if (controller == null || controller.chosenPlanet == null) return;
            scrPlanet pivot = controller.chosenPlanet == controller.planetRed ? controller.planetBlue : controller.planetRed;
            angle += Mathf.PI * deltaTime;
            travelled += Mathf.PI * deltaTime;
            controller.chosenPlanet.transform.position = pivot.transform.position + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0f);
            if (travelled >= Mathf.PI)
            {
                travelled -= Mathf.PI;
                angle += Mathf.PI;
                controller.chosenPlanet = pivot;
            }
        }

        public static scrFloor FloorAt(int x, int y)
        {
            Scene scene = SceneManager.GetActiveScene();
            foreach (scrFloor floor in Resources.FindObjectsOfTypeAll<scrFloor>())
            {
                Vector3 position = floor.transform.position;
                if (floor.gameObject.scene == scene && floor.gameObject.activeInHierarchy && Mathf.RoundToInt(position.x) == x && Mathf.RoundToInt(position.y) == y) return floor;
            }
            return null;
        }

        /// <summary>The active ghost roots that the mod's PlanetGhostPair creates.</summary>
        public static List<GameObject> GhostRoots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (Transform transform in Resources.FindObjectsOfTypeAll<Transform>())
            {
                if (transform.gameObject.activeInHierarchy && transform.name.StartsWith("RealtimeHub.DebugView.Host", System.StringComparison.Ordinal)) roots.Add(transform.gameObject);
            }
            return roots;
        }

        private static scrPlanet BuildPlanet(Transform parent, string name, Color color, Vector3 position)
        {
            GameObject planetObject = new GameObject(name);
            planetObject.transform.SetParent(parent, false);
            planetObject.transform.position = position;
            scrPlanet planet = planetObject.AddComponent<scrPlanet>();
            GameObject rendererObject = new GameObject("PlanetRenderer");
            rendererObject.transform.SetParent(planetObject.transform, false);
            planet.planetRenderer = rendererObject.AddComponent<PlanetRenderer>();
            planet.planetRenderer.planetColor = color;
            planet.planetRenderer.tailColor = color;
            GameObject body = new GameObject("Body");
            body.transform.SetParent(rendererObject.transform, false);
            SpriteRenderer bodyRenderer = body.AddComponent<SpriteRenderer>();
            Texture2D texture = SolidTexture(color);
            texture.name = name + "Texture";
            bodyRenderer.sprite = Sprite.Create(texture, new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f), 4f);
            bodyRenderer.sprite.name = name + "Body";
            planet.planetRenderer.sprite = new PlanetSprite { meshRenderer = bodyRenderer };
            return planet;
        }

        private static scrFloor BuildFloor(Vector2 cell)
        {
            GameObject floorObject = new GameObject("Floor " + cell.x + "," + cell.y);
            floorObject.transform.position = new Vector3(cell.x, cell.y, 0f);
            scrFloor floor = floorObject.AddComponent<scrFloor>();
            floor.floorRenderer = floorObject.AddComponent<FloorRenderer>();
            GameObject icon = new GameObject("Icon");
            icon.transform.SetParent(floorObject.transform, false);
            floor.iconsprite = icon.AddComponent<SpriteRenderer>();
            return floor;
        }

        private static Texture2D SolidTexture(Color color)
        {
            Texture2D texture = new Texture2D(4, 4, TextureFormat.RGBA32, false);
            Color[] pixels = new Color[16];
            for (int index = 0; index < pixels.Length; index++) pixels[index] = color;
            texture.SetPixels(pixels);
            texture.Apply();
            return texture;
        }
    }
}
