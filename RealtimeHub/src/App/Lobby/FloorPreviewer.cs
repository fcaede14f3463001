/*
 * Builds a custom lobby layout in one level-select scene by taking over an existing portal floor
 * and cloning a template floor across a grid of integer cells. TryBuildPreview is polled until it
 * succeeds: its first pass finds the portal and the template, strips the portal's identity, hides
 * nearby vanilla labels and starts a 2.4 second wait; a later pass turns the portal into a target
 * tile with a spinner. ShowPlan then moves the entrance and lays the path, the checkered board
 * with its info panel, and an arena. A shared set of cell keys keeps placements from stacking on
 * existing floors. Every created object hangs under root, so ClearPreview removes it all and
 * resets the per-scene state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Localization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityModManagerNet;

namespace App.Lobby
{
    /// <summary>
    /// Generated sprites live in their own fields, which ResetState leaves alone, so they are
    /// reused across later builds.
    /// </summary>
    internal sealed class FloorPreviewer
    {
        private readonly UnityModManager.ModEntry.ModLogger logger;
        private GameObject root;
        private TextMesh infoText;
        private Sprite solidSprite;
        private Sprite discSprite;
        private Sprite ringSprite;
        /// <summary>
        /// Holds -1 while no scene is bound; otherwise it is compared with the active scene's
        /// handle to tell whether the built layout belongs to the current scene.
        /// </summary>
        private int sceneHandle = -1;
        private Vector3 portalPosition;
        /// <summary>
        /// Unscaled time before which non-forced label suppression is skipped; each run pushes it
        /// 0.5 seconds ahead.
        /// </summary>
        private float nextSuppressAt;
        private bool prepared;
        /// <summary>
        /// Unscaled time set 2.4 seconds after preparation; TryBuildPreview returns false until it
        /// passes.
        /// </summary>
        private float readyAt;
        private scrFloor portalFloor;
        private scrFloor targetFloor;
        private TextMesh targetLabel;
        private SpriteRenderer targetMarker;
        private GameObject spinner;
        private bool entranceMoved;
        /// <summary>
        /// Floor cloned by PlaceFloor for every tile this class lays out.
        /// </summary>
        private scrFloor templateFloor;
        private Sprite portalIcon;
        /// <summary>
        /// Unit vector on one axis that points from the portal's nearest neighbour toward the
        /// portal; the path and the board rows run along it.
        /// </summary>
        private Vector2 direction;
        /// <summary>
        /// Direction rotated 90 degrees counter-clockwise, for example (1,0) gives (0,1); board
        /// columns and the arena offset run along it.
        /// </summary>
        private Vector2 orthogonal;
        /// <summary>
        /// Portal position rounded to whole units, so grid cells derived from it land on the same
        /// integers that CellKey produces.
        /// </summary>
        private Vector2 origin;
        /// <summary>
        /// Board tiles at the crossings of five mark rows and five mark columns; four crossings
        /// fall inside the skipped centre, so it holds at most 21 floors.
        /// </summary>
        private readonly List<scrFloor> markedFloors = new List<scrFloor>(24);

        public FloorPreviewer(UnityModManager.ModEntry.ModLogger logger)
        {
            this.logger = logger;
        }

        public bool PreviewReady { get; private set; }

        public bool PlanShown { get; private set; }

        public bool ArenaReady { get; private set; }

        public Vector3 Anchor { get; private set; }

        public Vector3 StartPosition { get; private set; }

        public Vector3 ArenaCenter { get; private set; }

        public Rect ArenaBounds { get; private set; }

        public scrFloor HomeFloor { get; private set; }

        public scrFloor StartFloor { get; private set; }

        public scrFloor ArenaFloor { get; private set; }

        public scrFloor TargetFloor
        {
            get { return targetFloor; }
        }

        public scrFloor ExitFloor { get; private set; }

        public Vector3 ExitPosition { get; private set; }

        /// <summary>
        /// Clears per-scene references and flags but destroys nothing; ClearPreview destroys root
        /// first and then calls this.
        /// </summary>
        public void ResetState()
        {
            PlanShown = false;
            PreviewReady = false;
            ArenaReady = false;
            prepared = false;
            root = null;
            infoText = null;
            HomeFloor = null;
            StartFloor = null;
            ArenaFloor = null;
            sceneHandle = -1;
            portalPosition = Vector3.zero;
            nextSuppressAt = 0f;
            readyAt = 0f;
            portalFloor = null;
            targetFloor = null;
            targetLabel = null;
            targetMarker = null;
            spinner = null;
            entranceMoved = false;
            ExitFloor = null;
            ExitPosition = Vector3.zero;
            templateFloor = null;
            portalIcon = null;
            direction = Vector2.zero;
            orthogonal = Vector2.zero;
            origin = Vector2.zero;
            markedFloors.Clear();
        }

        /// <summary>
        /// Two-phase and meant to be polled. The first call in the right scene prepares state and
        /// returns false; calls before readyAt also return false; the first later call builds the
        /// target and sets PreviewReady. Once ready, calls in the same scene return true at once.
        /// </summary>
        public bool TryBuildPreview()
        {
            Scene scene = SceneManager.GetActiveScene();
            // Only the level-select scene whose name matches this table string qualifies, and only
            // once both controller singletons exist.
            if (scene.name != StringTable.StringAt16() || scnLevelSelect.instance == null || scrController.instance == null)
                return false;
            // After preparation, each poll re-hides vanilla labels, throttled to every 0.5
            // seconds.
            if (prepared) SuppressVanillaFloorplanUi(scene, false);
            if (PreviewReady && root != null && sceneHandle == scene.handle) return true;
            try
            {
                if (!prepared)
                {
                    // FindObjectsOfTypeAll also returns inactive objects and objects from other
                    // scenes, so the helpers filter with IsActiveInScene.
                    scrFloor[] floors = Resources.FindObjectsOfTypeAll<scrFloor>();
                    scrFloor current = scrController.instance.currFloor;
                    portalFloor = FindPortalFloor(floors, scene);
                    templateFloor = FindSlabStart(floors, scene, portalFloor);
                    // FindSlabStart returns its portal argument when nothing better matches, so a
                    // null here means the portal was not found.
                    if (portalFloor == null || templateFloor == null) return false;
                    portalIcon = portalFloor.iconsprite != null ? portalFloor.iconsprite.sprite : null;
                    portalPosition = portalFloor.transform.position;
                    direction = FindDirection(portalFloor, floors, scene);
                    orthogonal = new Vector2(-direction.y, direction.x);
                    origin = new Vector2(Mathf.Round(portalFloor.transform.position.x), Mathf.Round(portalFloor.transform.position.y));
                    // Falls back to the portal floor when the controller has no current floor; the
                    // z of StartPosition is zeroed so it lies on the tile plane.
                    StartFloor = current != null ? current : portalFloor;
                    Vector3 offset = StartFloor.transform.position;
                    offset.z = 0f;
                    StartPosition = offset;
                    root = new GameObject(StringTable.StringAt514());
                    sceneHandle = scene.handle;
                    // The portal is stripped of its identity first; the forced suppression then
                    // runs at once instead of waiting on the throttle.
                    ReleaseFloorplanIdentity(portalFloor);
                    SuppressVanillaFloorplanUi(scene, true);
                    readyAt = Time.unscaledTime + 2.4f;
                    prepared = true;
                }
                if (Time.unscaledTime < readyAt) return false;
                // The floor list and occupied cells are gathered again after the wait, because the
                // scene may have changed during it.
                scrFloor[] liveFloors = Resources.FindObjectsOfTypeAll<scrFloor>();
                HashSet<string> occupied = CollectOccupied(liveFloors, scene);
                scrFloor target = PrepareTarget(templateFloor, portalFloor, liveFloors, scene, portalIcon, orthogonal, occupied);
                PreviewReady = target != null;
                return PreviewReady;
            }
            catch (Exception ex)
            {
                // Any exception destroys root and resets state, so the next poll starts
                // preparation from scratch.
                logger.Error(StringTable.StringAt515() + ex);
                ClearPreview();
                return false;
            }
        }

        /// <summary>
        /// Runs only after TryBuildPreview succeeds and builds the layout once per scene; repeat
        /// calls just re-hide labels and return true.
        /// </summary>
        public bool ShowPlan()
        {
            if (!TryBuildPreview()) return false;
            Scene scene = SceneManager.GetActiveScene();
            if (PlanShown && root != null && sceneHandle == scene.handle)
            {
                SuppressVanillaFloorplanUi(scene, false);
                return true;
            }
            try
            {
                scrFloor[] floors = Resources.FindObjectsOfTypeAll<scrFloor>();
                HashSet<string> occupied = CollectOccupied(floors, scene);
                // The marker makes IsMarked return true for the old portal floor as well as for
                // placed tiles.
                if (portalFloor.GetComponent<SpinnerMarker>() == null)
                    portalFloor.gameObject.AddComponent<SpinnerMarker>();
                // The entrance is claimed before the path is laid, so its cell is already occupied
                // when the path and board cells are checked.
                MoveEntrance(occupied);
                // The path covers steps 1 to 6 from origin; step 7 is the board's first row.
                for (int step = 1; step <= 6; step++)
                {
                    Vector2 pathCell = origin + direction * step;
                    PlaceFloor(templateFloor, pathCell, new Color(0.45f, 0.78f, 0.83f, 1f), root.transform, occupied, false);
                }
                // Board rows run 0..17 and columns -8..9, so their midpoints are 8.5 and 0.5. With
                // origin (10,0), direction (1,0) and orthogonal (0,1): start (17,0), board centre
                // (25.5,0.5).
                Vector2 start = origin + direction * 7f;
                Vector2 boardCenter = start + direction * 8.5f + orthogonal * 0.5f;
                for (int row = 0; row < 18; row++)
                {
                    for (int col = -8; col <= 9; col++)
                    {
                        // Skips a 6 by 6 block, rows 6..11 and columns -2..3, centred on
                        // boardCenter where the info board sits; 324 - 36 = 288 cells are placed.
                        if (row >= 6 && row <= 11 && col >= -2 && col <= 3) continue;
                        // Border cells take the edge colour; inner cells alternate by parity of
                        // row + col, which the bitwise AND handles for negative columns too, for
                        // example row 1, col -7 gives -6 & 1 = 0.
                        bool edge = row == 0 || row == 17 || col == -8 || col == 9;
                        Color color = edge
                            ? new Color(0.12f, 0.74f, 0.82f, 1f)
                            : ((row + col) & 1) != 0
                                ? new Color(0.49f, 0.52f, 0.59f, 1f)
                                : new Color(0.62f, 0.65f, 0.72f, 1f);
                        Vector2 cell = start + direction * row + orthogonal * col;
                        scrFloor floor = PlaceFloor(templateFloor, cell, color, root.transform, occupied, false);
                        bool markRow = row == 2 || row == 5 || row == 8 || row == 11 || row == 14;
                        bool markColumn = col == -6 || col == -3 || col == 0 || col == 3 || col == 7;
                        if (floor != null && markRow && markColumn) markedFloors.Add(floor);
                        // Anchor is set even when PlaceFloor returns null, so TryPickFloor's
                        // fallback still has a position.
                        if (row == 1 && col == 0)
                        {
                            HomeFloor = floor;
                            Anchor = new Vector3(cell.x, cell.y, 0f);
                        }
                        // The tile at row 2, col 1 gets the group component, a brighter colour and
                        // the icon saved from the portal.
                        if (row == 2 && col == 1 && floor != null)
                        {
                            floor.gameObject.AddComponent<SpinnerGroup>();
                            PaintFloor(floor, new Color(0.12f, 0.8f, 0.92f, 1f));
                            if (floor.iconsprite != null)
                            {
                                floor.iconsprite.sprite = portalIcon;
                                floor.iconsprite.color = new Color(0.92f, 0.98f, 1f, 1f);
                                floor.iconsprite.sortingOrder = 1300;
                                floor.iconsprite.gameObject.SetActive(true);
                            }
                        }
                    }
                }
                BuildInfoBoard(boardCenter);
                // The arena is placed 60 units along orthogonal from the board centre, far from
                // the board.
                BuildArena(templateFloor, boardCenter, orthogonal, occupied);
                PlanShown = true;
                logger.Log(StringTable.StringAt516());
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(StringTable.StringAt517() + ex);
                ClearPreview();
                return false;
            }
        }

        /// <summary>
        /// Has no effect until BuildInfoBoard has created the text; null options shows a
        /// placeholder. Otherwise writes the title in upper case, a mode line, then up to 10 ranked
        /// rows and an optional footer, as rich text.
        /// </summary>
        public void UpdateInfoText(LobbyOptions options, List<ItemRecord> items, string footer)
        {
            if (infoText == null) return;
            if (options == null)
            {
                infoText.text = StringTable.StringAt518();
                return;
            }
            StringBuilder text = new StringBuilder();
            text.Append(options.Title.ToUpperInvariant());
            text.Append(StringTable.StringAt158());
            text.Append(options.Mode == Phase.Middle
                ? StringTable.StringAt519()
                : options.Mode == Phase.End ? StringTable.StringAt520() : StringTable.StringAt521());
            text.Append(StringTable.StringAt522());
            // Caps the list at 10 rows; a null list gives zero rows.
            int count = Mathf.Min(10, items != null ? items.Count : 0);
            for (int i = 0; i < count; i++)
            {
                ItemRecord item = items[i];
                // Ranks one to three get their own colours; every later rank shares the fourth.
                string color = i == 0 ? StringTable.StringAt523()
                    : i == 1 ? StringTable.StringAt524()
                    : i == 2 ? StringTable.StringAt525()
                    : StringTable.StringAt526();
                text.Append(StringTable.StringAt527());
                text.Append(color);
                text.Append(StringTable.StringAt421());
                // Rank is right-aligned to width 2 and the name cut then padded to 18, so columns
                // line up in the text.
                text.Append((i + 1).ToString().PadLeft(2));
                text.Append(StringTable.StringAt528());
                text.Append(TrimName(item.Label).PadRight(18));
                // The Middle phase adds a level column of width 5 and End adds a description
                // column of width 8; any other phase adds neither.
                if (options.Mode == Phase.Middle)
                    text.Append(item.Level.ToString().PadLeft(5));
                else if (options.Mode == Phase.End)
                    text.Append((item.Description ?? StringTable.StringAt1()).PadLeft(8));
                text.Append(StringTable.StringAt529());
            }
            if (!string.IsNullOrEmpty(footer))
            {
                text.Append(StringTable.StringAt158());
                text.Append(footer);
            }
            infoText.text = text.ToString();
        }

        /// <summary>
        /// True for any floor carrying SpinnerMarker, which covers every tile PlaceFloor clones and
        /// the old portal floor after ShowPlan.
        /// </summary>
        public bool IsMarked(scrFloor floor)
        {
            return floor != null && floor.GetComponent<SpinnerMarker>() != null;
        }

        /// <summary>
        /// Spreads index evenly across the marked floors. With 21 marked and total 4: slots is 4,
        /// index 5 gives slot 1 and pick floor(21/4) = 5; index -1 wraps to slot 3 and pick
        /// floor(63/4) = 15. A total of zero or less makes a single slot, so every index picks
        /// entry 0.
        /// </summary>
        public bool TryPickFloor(int index, int total, out scrFloor floor, out Vector3 position)
        {
            floor = null;
            position = Vector3.zero;
            // Before ShowPlan has filled the list, the home tile and Anchor are used instead.
            if (markedFloors.Count == 0)
            {
                floor = HomeFloor;
                position = Anchor;
                return floor != null;
            }
            int slots = Mathf.Clamp(total, 1, markedFloors.Count);
            int slot = (index % slots + slots) % slots;
            int pick = Mathf.Clamp(Mathf.FloorToInt((float)(slot * markedFloors.Count) / slots), 0, markedFloors.Count - 1);
            floor = markedFloors[pick];
            // A destroyed floor compares equal to null in Unity, so it falls back to the home
            // tile.
            if (floor == null) floor = HomeFloor;
            if (floor == null) return false;
            position = floor.transform.position;
            position.z = 0f;
            return true;
        }

        /// <summary>
        /// Null or empty names become a table default; names over 18 characters are cut to 18.
        /// </summary>
        private static string TrimName(string name)
        {
            string value = !string.IsNullOrEmpty(name) ? name : StringTable.StringAt333();
            return value.Length <= 18 ? value : value.Substring(0, 18);
        }

        public void ClearPreview()
        {
            if (root != null) UnityEngine.Object.Destroy(root);
            ResetState();
        }

        /// <summary>
        /// Case-insensitive substring test against three table strings; it is used on names and on
        /// displayed text.
        /// </summary>
        private static bool MentionsFloorplan(string text)
        {
            return text.IndexOf(StringTable.StringAt530(), StringComparison.OrdinalIgnoreCase) >= 0
                || text.IndexOf(StringTable.StringAt532(), StringComparison.OrdinalIgnoreCase) >= 0
                || text.IndexOf(StringTable.StringAt531(), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Searches in three tiers. First, an active floor that is a portal for Portal.FLOORPLANS
        /// is returned at once. Next, the last active floor whose name matches is used. Last, for
        /// each matching TextMesh in the scene in turn, the active floor nearest to it, strictly
        /// within 6 units, is returned.
        /// </summary>
        private static scrFloor FindPortalFloor(scrFloor[] floors, Scene scene)
        {
            scrFloor named = null;
            for (int i = 0; i < floors.Length; i++)
            {
                scrFloor floor = floors[i];
                if (IsActiveInScene(floor, scene) && floor.isportal && floor.levelnumber == Portal.FLOORPLANS)
                    return floor;
                if (IsActiveInScene(floor, scene))
                {
                    string name = floor.gameObject.name ?? StringTable.StringAt1();
                    // Later matches overwrite earlier ones, so the last match in array order wins.
                    if (MentionsFloorplan(name)) named = floor;
                }
            }
            if (named != null) return named;
            foreach (TextMesh mesh in Resources.FindObjectsOfTypeAll<TextMesh>())
            {
                if (mesh == null || mesh.gameObject.scene != scene) continue;
                string text = (mesh.gameObject.name ?? StringTable.StringAt1()) + StringTable.StringAt81() + (mesh.text ?? StringTable.StringAt1());
                if (!MentionsFloorplan(text)) continue;
                scrFloor nearest = null;
                float best = 6f;
                for (int i = 0; i < floors.Length; i++)
                {
                    scrFloor candidate = floors[i];
                    if (!IsActiveInScene(candidate, scene)) continue;
                    float distance = Vector2.Distance((Vector2)candidate.transform.position, (Vector2)mesh.transform.position);
                    if (distance < best) { nearest = candidate; best = distance; }
                }
                if (nearest != null) return nearest;
            }
            return null;
        }

        /// <summary>
        /// Returns the first active, landable, non-portal floor without scrColorPlanet whose name
        /// contains the table string; otherwise the portal, which can be null.
        /// </summary>
        private static scrFloor FindSlabStart(scrFloor[] floors, Scene scene, scrFloor portal)
        {
            for (int i = 0; i < floors.Length; i++)
            {
                scrFloor floor = floors[i];
                if (!IsActiveInScene(floor, scene) || !floor.isLandable || floor.isportal || floor.GetComponent<scrColorPlanet>() != null)
                    continue;
                if (floor.name.IndexOf(StringTable.StringAt533(), StringComparison.OrdinalIgnoreCase) >= 0) return floor;
            }
            return portal;
        }

        private static bool IsActiveInScene(scrFloor floor, Scene scene)
        {
            return floor != null && floor.gameObject != null && floor.gameObject.scene == scene && floor.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Clears the portal fields and icon, lets the floor refresh its portal sprite, then gives
        /// it the one name that RevivedFloorplanObject does not treat as one of this layout's
        /// objects.
        /// </summary>
        private static void ReleaseFloorplanIdentity(scrFloor floor)
        {
            floor.isportal = false;
            floor.levelnumber = default(Portal);
            floor.arguments = StringTable.StringAt1();
            floor.usedCustomFloorIcon = false;
            floor.floorIcon = default(FloorIcon);
            if (floor.iconsprite != null)
            {
                floor.iconsprite.sprite = null;
                floor.iconsprite.gameObject.SetActive(false);
            }
            floor.CheckPortalSprite();
            floor.name = StringTable.StringAt534();
        }

        /// <summary>
        /// Hides scene TextMeshes that mention the floorplan or lie within 2.25 units of the old
        /// portal position in x and y, and UI Text that mentions it. Objects under a matching
        /// ancestor are left alone. Without force it runs at most once per 0.5 seconds.
        /// </summary>
        private void SuppressVanillaFloorplanUi(Scene scene, bool force = false)
        {
            if (!force && Time.unscaledTime < nextSuppressAt) return;
            nextSuppressAt = Time.unscaledTime + 0.5f;
            foreach (TextMesh mesh in Resources.FindObjectsOfTypeAll<TextMesh>())
            {
                if (mesh == null || mesh.gameObject.scene != scene || RevivedFloorplanObject(mesh.transform)) continue;
                string text = (mesh.gameObject.name ?? StringTable.StringAt1()) + StringTable.StringAt81() + (mesh.text ?? StringTable.StringAt1());
                bool named = MentionsFloorplan(text);
                bool near = Vector2.Distance((Vector2)mesh.transform.position, (Vector2)portalPosition) <= 2.25f;
                if (named || near)
                {
                    MeshRenderer renderer = mesh.GetComponent<MeshRenderer>();
                    if (renderer != null) renderer.enabled = false;
                    mesh.gameObject.SetActive(false);
                }
            }
            foreach (Text label in Resources.FindObjectsOfTypeAll<Text>())
            {
                if (label == null || label.gameObject.scene != scene || RevivedFloorplanObject(label.transform)) continue;
                string text = (label.gameObject.name ?? StringTable.StringAt1()) + StringTable.StringAt81() + (label.text ?? StringTable.StringAt1());
                if (MentionsFloorplan(text))
                {
                    label.enabled = false;
                    label.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Walks from the transform up through its parents; true if any name starts with the table
        /// prefix and is not exactly the released portal's name.
        /// </summary>
        private static bool RevivedFloorplanObject(Transform transform)
        {
            Transform current = transform;
            while (current != null)
            {
                string name = current.name ?? StringTable.StringAt1();
                if (name != StringTable.StringAt534() && name.StartsWith(StringTable.StringAt535(), StringComparison.Ordinal))
                    return true;
                current = current.parent;
            }
            return false;
        }

        /// <summary>
        /// Finds the nearest other active floor more than 0.1 units away and snaps the vector from
        /// it to the portal onto its larger axis. Portal (3,2) with neighbour (3,3) gives delta
        /// (0,-1), so the result is (0,-1). Ties go to the x axis, and no neighbour gives down.
        /// </summary>
        private static Vector2 FindDirection(scrFloor floor, scrFloor[] floors, Scene scene)
        {
            Vector2 position = floor.transform.position;
            scrFloor nearest = null;
            float best = float.MaxValue;
            for (int i = 0; i < floors.Length; i++)
            {
                scrFloor other = floors[i];
                if (!IsActiveInScene(other, scene) || other == floor) continue;
                float distance = Vector2.Distance(position, (Vector2)other.transform.position);
                if (distance > 0.1f && distance < best)
                {
                    best = distance;
                    nearest = other;
                }
            }
            Vector2 delta = nearest == null ? Vector2.down : position - (Vector2)nearest.transform.position;
            if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y))
                return new Vector2(delta.x >= 0f ? 1f : -1f, 0f);
            return new Vector2(0f, delta.y >= 0f ? 1f : -1f);
        }

        /// <summary>
        /// One key per active floor in the scene; floors sharing a rounded cell collapse into one
        /// entry.
        /// </summary>
        private static HashSet<string> CollectOccupied(scrFloor[] floors, Scene scene)
        {
            HashSet<string> cells = new HashSet<string>();
            for (int i = 0; i < floors.Length; i++)
            {
                if (IsActiveInScene(floors[i], scene)) cells.Add(CellKey(floors[i].transform.position));
            }
            return cells;
        }

        private void BuildArena(scrFloor template, Vector2 center, Vector2 side, HashSet<string> occupied)
        {
            // With board centre (25.5,0.5) and side (0,1) this gives (25.5,60.5). PlaceFloor
            // rounds tile positions, so half-unit centres snap to integers, while ArenaCenter
            // below keeps the unrounded value.
            Vector2 arenaCenter = center + side * 60f;
            // This lays a 10 by 10 grid, from -5 to 4 on each axis, with a red border. The centre
            // cell (0,0) becomes ArenaFloor and ArenaCenter.
            for (int x = -5; x <= 4; x++)
            {
                for (int y = -5; y <= 4; y++)
                {
                    Vector2 cell = arenaCenter + new Vector2(x, y);
                    bool edge = x == -5 || x == 4 || y == -5 || y == 4;
                    Color color = edge ? new Color(0.92f, 0.18f, 0.22f, 1f) : new Color(0.32f, 0.34f, 0.39f, 1f);
                    scrFloor floor = PlaceFloor(template, cell, color, root.transform, occupied, false);
                    if (x == 0 && y == 0)
                    {
                        ArenaFloor = floor;
                        ArenaCenter = new Vector3(cell.x, cell.y, 0f);
                    }
                }
            }
            // A square of side 10.8 centred on arenaCenter, reaching 5.4 units to each side even
            // though the cell offsets run -5..4.
            ArenaBounds = new Rect(arenaCenter.x - 5.4f, arenaCenter.y - 5.4f, 10.8f, 10.8f);
            // ArenaReady holds only when the arena centre tile exists.
            ArenaReady = ArenaFloor != null;
            AddLabel(StringTable.StringAt536(), arenaCenter + Vector2.up * 1.5f, 0.085f, 64, new Color(1f, 0.32f, 0.32f, 1f), 1405);
        }

        /// <summary>
        /// Converts the old portal into the landable target: renames it, adds an anchor, clears its
        /// portal fields and icon and paints it. A label and marker go 2.45 units to its left and a
        /// spinner at its position. TryBuildPreview stops calling this once it has returned a
        /// floor.
        /// </summary>
        private scrFloor PrepareTarget(scrFloor template, scrFloor portal, scrFloor[] floors, Scene scene, Sprite icon, Vector2 side, HashSet<string> occupied)
        {
            scrFloor floor = portal;
            if (floor == null) return null;
            floor.gameObject.name = StringTable.StringAt537();
            if (floor.GetComponent<SpinnerAnchor>() == null) floor.gameObject.AddComponent<SpinnerAnchor>();
            floor.isLandable = true;
            floor.isportal = false;
            floor.levelnumber = default(Portal);
            floor.arguments = StringTable.StringAt1();
            Vector2 position = floor.transform.position;
            if (floor.iconsprite != null)
            {
                floor.iconsprite.sprite = null;
                floor.iconsprite.gameObject.SetActive(false);
            }
            PaintFloor(floor, new Color(0.16f, 0.8f, 0.94f, 1f));
            targetFloor = floor;
            targetLabel = AddLabel(StringTable.StringAt538(), position + Vector2.left * 2.45f, 0.07f, 60, new Color(0.82f, 0.96f, 1f, 1f), 1400);
            targetMarker = CreateTargetMarker(position + Vector2.left * 2.45f);
            spinner = BuildSpinner(position);
            logger.Log(StringTable.StringAt539());
            return floor;
        }

        /// <summary>
        /// Runs once per build. It tries the cells one up, two up, then orthogonal and minus
        /// orthogonal from origin, taking the first free one, or one up if all are taken. The
        /// anchor, name and target role move from the portal to a new tile there, and the portal
        /// becomes the exit.
        /// </summary>
        private void MoveEntrance(HashSet<string> occupied)
        {
            if (entranceMoved || portalFloor == null || templateFloor == null) return;
            Vector2[] offsets = { Vector2.up, Vector2.up * 2f, orthogonal, -orthogonal };
            Vector2 entrance = origin + Vector2.up;
            for (int i = 0; i < offsets.Length; i++)
            {
                Vector2 cell = origin + offsets[i];
                if (!occupied.Contains(CellKey(cell)))
                {
                    entrance = cell;
                    break;
                }
            }
            SpinnerAnchor anchor = portalFloor.GetComponent<SpinnerAnchor>();
            if (anchor != null)
            {
                // Destroy takes effect at the end of the frame, so disabling first stops the
                // component from acting for the rest of this frame.
                anchor.enabled = false;
                UnityEngine.Object.Destroy(anchor);
            }
            if (portalFloor.iconsprite != null)
            {
                portalFloor.iconsprite.sprite = null;
                portalFloor.iconsprite.gameObject.SetActive(false);
            }
            portalFloor.gameObject.name = StringTable.StringAt540();
            scrFloor entranceFloor = PlaceFloor(templateFloor, entrance, new Color(0.22f, 0.72f, 0.84f, 1f), root.transform, occupied, false);
            // If no tile is available, entranceMoved stays false and the target remains the old
            // portal.
            if (entranceFloor == null) return;
            entranceFloor.gameObject.name = StringTable.StringAt537();
            if (entranceFloor.GetComponent<SpinnerAnchor>() == null) entranceFloor.gameObject.AddComponent<SpinnerAnchor>();
            if (entranceFloor.iconsprite != null)
            {
                entranceFloor.iconsprite.sprite = null;
                entranceFloor.iconsprite.gameObject.SetActive(false);
            }
            targetFloor = entranceFloor;
            ExitFloor = portalFloor;
            ExitPosition = new Vector3(origin.x, origin.y, 0f);
            // The label, marker and spinner follow the new entrance using the same 2.45 unit
            // offset and z depths they were created with.
            if (targetLabel != null) targetLabel.transform.position = new Vector3(entrance.x - 2.45f, entrance.y, -0.18f);
            if (targetMarker != null) targetMarker.transform.position = new Vector3(entrance.x - 2.45f, entrance.y, -0.16f);
            if (spinner != null) spinner.transform.position = new Vector3(entrance.x, entrance.y, -0.24f);
            entranceMoved = true;
            logger.Log(StringTable.StringAt541());
        }

        /// <summary>
        /// Unless force is set, an occupied cell is left alone and whatever floor already sits
        /// there is returned unpainted, possibly null. Otherwise the template is cloned under
        /// parent at the rounded cell, stripped of scrColorPlanet and portal data, marked, painted,
        /// and its key is recorded.
        /// </summary>
        private scrFloor PlaceFloor(scrFloor template, Vector2 cell, Color color, Transform parent, HashSet<string> occupied, bool force)
        {
            string key = CellKey(cell);
            if (!force && occupied.Contains(key)) return FindFloorAt(cell);
            GameObject copy = UnityEngine.Object.Instantiate(template.gameObject);
            copy.name = StringTable.StringAt543() + Mathf.RoundToInt(cell.x) + StringTable.StringAt544() + Mathf.RoundToInt(cell.y);
            // The world position is set right after parenting, so the parent's transform does not
            // shift the tile.
            copy.transform.SetParent(parent, true);
            copy.transform.position = new Vector3(Mathf.Round(cell.x), Mathf.Round(cell.y), 0f);
            copy.SetActive(true);
            scrColorPlanet planet = copy.GetComponent<scrColorPlanet>();
            if (planet != null) UnityEngine.Object.Destroy(planet);
            scrFloor floor = copy.GetComponent<scrFloor>();
            if (floor != null)
            {
                if (floor.GetComponent<SpinnerMarker>() == null) floor.gameObject.AddComponent<SpinnerMarker>();
                floor.isLandable = true;
                floor.isportal = false;
                floor.levelnumber = default(Portal);
                floor.arguments = StringTable.StringAt1();
                floor.usedCustomFloorIcon = false;
                floor.floorIcon = default(FloorIcon);
                if (floor.iconsprite != null)
                {
                    floor.iconsprite.sprite = null;
                    floor.iconsprite.gameObject.SetActive(false);
                }
                PaintFloor(floor, color);
            }
            // The key is recorded even when the clone has no scrFloor, so later calls never clone
            // onto that cell again.
            occupied.Add(key);
            return floor;
        }

        /// <summary>
        /// Matches any loaded floor within 0.1 units, including inactive ones and ones outside the
        /// active scene.
        /// </summary>
        private static scrFloor FindFloorAt(Vector2 cell)
        {
            scrFloor[] floors = Resources.FindObjectsOfTypeAll<scrFloor>();
            for (int i = 0; i < floors.Length; i++)
            {
                if (floors[i] != null && Vector2.Distance((Vector2)floors[i].transform.position, cell) < 0.1f)
                    return floors[i];
            }
            return null;
        }

        /// <summary>
        /// Forces full alpha and sorting order 600 on both renderer kinds. The top glow is tinted
        /// 25% toward white and the bottom glow 20% toward black.
        /// </summary>
        private static void PaintFloor(scrFloor floor, Color color)
        {
            color.a = 1f;
            if (floor.floorRenderer != null)
            {
                floor.floorRenderer.color = color;
                floor.floorRenderer.cachedColor = color;
                floor.floorRenderer.deselectedColor = color;
                floor.floorRenderer.sortingOrder = 600;
            }
            if (floor.legacyFloorSpriteRenderer != null)
            {
                floor.legacyFloorSpriteRenderer.color = color;
                floor.legacyFloorSpriteRenderer.sortingOrder = 600;
            }
            if (floor.topGlow != null)
            {
                floor.topGlow.gameObject.SetActive(true);
                floor.topGlow.color = Color.Lerp(color, Color.white, 0.25f);
            }
            if (floor.bottomGlow != null)
            {
                floor.bottomGlow.gameObject.SetActive(true);
                floor.bottomGlow.color = Color.Lerp(color, Color.black, 0.2f);
            }
        }

        /// <summary>
        /// SolidSprite is one world unit square, so scaling the board by 5.75 by 3.75 makes it that
        /// many units, and the unit collider covers it. The text child's scale of 1/5.75 and 1/3.75
        /// cancels the parent's stretch, so the text keeps its proportions.
        /// </summary>
        private void BuildInfoBoard(Vector2 center)
        {
            GameObject board = new GameObject(StringTable.StringAt545());
            board.transform.SetParent(root.transform, true);
            board.transform.position = new Vector3(center.x, center.y, -0.16f);
            SpriteRenderer background = board.AddComponent<SpriteRenderer>();
            background.sprite = SolidSprite();
            background.color = new Color(0.035f, 0.055f, 0.075f, 0.97f);
            background.sortingOrder = 1100;
            board.transform.localScale = new Vector3(5.75f, 3.75f, 1f);
            BoxCollider2D collider = board.AddComponent<BoxCollider2D>();
            collider.size = Vector2.one;
            BuildBoardFrame(center);
            GameObject textObject = new GameObject(StringTable.StringAt546());
            textObject.transform.SetParent(board.transform, false);
            textObject.transform.localPosition = new Vector3(0f, 0f, -0.02f);
            textObject.transform.localScale = new Vector3(0.17391305f, 0.26666668f, 1f);
            infoText = textObject.AddComponent<TextMesh>();
            infoText.anchor = TextAnchor.MiddleCenter;
            infoText.alignment = TextAlignment.Center;
            infoText.characterSize = 0.055f;
            infoText.fontSize = 56;
            infoText.richText = true;
            infoText.color = Color.white;
            Font font = FindGameFont();
            if (font != null) infoText.font = font;
            MeshRenderer renderer = textObject.GetComponent<MeshRenderer>();
            if (renderer != null)
            {
                if (font != null) renderer.sharedMaterial = font.material;
                renderer.sortingOrder = 1200;
            }
            // Shows the placeholder text until UpdateInfoText is called with options.
            UpdateInfoText(null, null, StringTable.StringAt1());
        }

        /// <summary>
        /// The board's half extents are 2.875 by 1.875. The bars sit just outside them at ±3.03 and
        /// ±1.98, and corner squares at (±2.83, ±1.78) alternate cyan and pink along the diagonals.
        /// </summary>
        private void BuildBoardFrame(Vector2 center)
        {
            Color cyan = new Color(0.12f, 0.88f, 1f, 0.96f);
            Color pink = new Color(1f, 0.26f, 0.48f, 0.92f);
            AddFramePiece(StringTable.StringAt547(), center + Vector2.up * 1.98f, new Vector2(6.1f, 0.13f), cyan);
            AddFramePiece(StringTable.StringAt548(), center + Vector2.down * 1.98f, new Vector2(6.1f, 0.13f), cyan);
            AddFramePiece(StringTable.StringAt549(), center + Vector2.left * 3.03f, new Vector2(0.13f, 4.08f), pink);
            AddFramePiece(StringTable.StringAt550(), center + Vector2.right * 3.03f, new Vector2(0.13f, 4.08f), pink);
            AddFramePiece(StringTable.StringAt551(), center + new Vector2(-2.83f, 1.78f), new Vector2(0.52f, 0.52f), cyan);
            AddFramePiece(StringTable.StringAt552(), center + new Vector2(2.83f, 1.78f), new Vector2(0.52f, 0.52f), pink);
            AddFramePiece(StringTable.StringAt553(), center + new Vector2(-2.83f, -1.78f), new Vector2(0.52f, 0.52f), pink);
            AddFramePiece(StringTable.StringAt554(), center + new Vector2(2.83f, -1.78f), new Vector2(0.52f, 0.52f), cyan);
        }

        /// <summary>
        /// Because the solid sprite is one unit square, the local scale equals the piece's world
        /// size.
        /// </summary>
        private void AddFramePiece(string name, Vector2 position, Vector2 size, Color color)
        {
            GameObject piece = new GameObject(StringTable.StringAt555() + name);
            piece.transform.SetParent(root.transform, true);
            piece.transform.position = new Vector3(position.x, position.y, -0.18f);
            piece.transform.localScale = new Vector3(size.x, size.y, 1f);
            SpriteRenderer renderer = piece.AddComponent<SpriteRenderer>();
            renderer.sprite = SolidSprite();
            renderer.color = color;
            renderer.sortingOrder = 1110;
        }

        /// <summary>
        /// Centred TextMesh parented to root at z -0.18. The game font, when found, sets both the
        /// font and the renderer material so the glyphs draw.
        /// </summary>
        private TextMesh AddLabel(string text, Vector2 position, float characterSize, int fontSize, Color color, int sortingOrder)
        {
            GameObject labelObject = new GameObject(StringTable.StringAt556());
            labelObject.transform.SetParent(root.transform, true);
            labelObject.transform.position = new Vector3(position.x, position.y, -0.18f);
            TextMesh label = labelObject.AddComponent<TextMesh>();
            label.text = text;
            label.anchor = TextAnchor.MiddleCenter;
            label.alignment = TextAlignment.Center;
            label.characterSize = characterSize;
            label.fontSize = fontSize;
            label.color = color;
            Font font = FindGameFont();
            if (font != null) label.font = font;
            MeshRenderer renderer = labelObject.GetComponent<MeshRenderer>();
            if (renderer != null)
            {
                if (font != null) renderer.sharedMaterial = font.material;
                renderer.sortingOrder = sortingOrder;
            }
            return label;
        }

        private SpriteRenderer CreateTargetMarker(Vector2 position)
        {
            return null;
        }

        /// <summary>
        /// Five layers stack from sorting order 1370 to 1378. Only the two ring layers are handed
        /// to RingSpinner, which receives the outer ring first and the inner ring second.
        /// </summary>
        private GameObject BuildSpinner(Vector2 position)
        {
            GameObject spinnerObject = new GameObject(StringTable.StringAt557());
            spinnerObject.transform.SetParent(root.transform, true);
            spinnerObject.transform.position = new Vector3(position.x, position.y, -0.24f);
            // The generated sprites are kept and reused by later builds while they live.
            Sprite disc = discSprite != null ? discSprite : (discSprite = CreateDiscSprite());
            Sprite ring = ringSprite != null ? ringSprite : (ringSprite = CreateRingSprite());
            AddSpinnerLayer(spinnerObject.transform, StringTable.StringAt558(), disc, 1.84f, new Color(0.16f, 0.84f, 1f, 0.18f), 1370);
            Transform outer = AddSpinnerLayer(spinnerObject.transform, StringTable.StringAt559(), ring, 1.58f, new Color(0.12f, 0.88f, 1f, 0.94f), 1372);
            Transform inner = AddSpinnerLayer(spinnerObject.transform, StringTable.StringAt560(), ring, 1.31f, new Color(0.78f, 0.96f, 1f, 0.92f), 1374);
            AddSpinnerLayer(spinnerObject.transform, StringTable.StringAt561(), disc, 1.2f, new Color(0.76f, 0.97f, 1f, 0.68f), 1376);
            AddSpinnerLayer(spinnerObject.transform, StringTable.StringAt562(), disc, 0.94f, Color.white, 1378);
            RingSpinner rings = spinnerObject.AddComponent<RingSpinner>();
            rings.SetRings(outer, inner);
            return spinnerObject;
        }

        private static Transform AddSpinnerLayer(Transform parent, string name, Sprite sprite, float scale, Color color, int sortingOrder)
        {
            GameObject layer = new GameObject(name);
            layer.transform.SetParent(parent, false);
            layer.transform.localPosition = Vector3.zero;
            layer.transform.localScale = new Vector3(scale, scale, 1f);
            SpriteRenderer renderer = layer.AddComponent<SpriteRenderer>();
            renderer.sprite = sprite;
            renderer.color = color;
            renderer.sortingOrder = sortingOrder;
            return layer.transform;
        }

        /// <summary>
        /// A 128 pixel white disc at 128 pixels per unit, so one unit wide. Alpha is 1 inside 0.86
        /// of the radius and fades to 0 at the radius: at 0.93 of it t is 0.5, so alpha is 0.5.
        /// HideAndDontSave keeps the texture out of the hierarchy and saving.
        /// </summary>
        private static Sprite CreateDiscSprite()
        {
            const int size = 128;
            Texture2D texture = new Texture2D(size, size, TextureFormat.RGBA32, false);
            texture.name = StringTable.StringAt563();
            texture.hideFlags = HideFlags.HideAndDontSave;
            Color[] pixels = new Color[size * size];
            Vector2 center = new Vector2(63.5f, 63.5f);
            float radius = 62.72f;
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    float distance = Vector2.Distance(new Vector2(x, y), center) / radius;
                    float alpha = 1f - Mathf.SmoothStep(0f, 1f, (distance - 0.86f) / 0.14f);
                    pixels[y * size + x] = new Color(1f, 1f, 1f, Mathf.Clamp01(alpha));
                }
            }
            texture.SetPixels(pixels);
            texture.Apply(false, false);
            texture.filterMode = FilterMode.Bilinear;
            texture.wrapMode = TextureWrapMode.Clamp;
            Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, size, size), new Vector2(0.5f, 0.5f), size);
            sprite.name = StringTable.StringAt563();
            return sprite;
        }

        /// <summary>
        /// A 160 pixel ring of radius 64 at 160 pixels per unit. The band fades over 5.5 pixels, so
        /// distance 67 gives about 0.45. The wave gives 7 lobes between 0.16 and 1, and the sparkle
        /// adds 13 narrow peaks, all clamped to 0..1.
        /// </summary>
        private static Sprite CreateRingSprite()
        {
            const int size = 160;
            Texture2D texture = new Texture2D(size, size, TextureFormat.RGBA32, false);
            texture.name = StringTable.StringAt564();
            texture.hideFlags = HideFlags.HideAndDontSave;
            Color[] pixels = new Color[size * size];
            Vector2 center = new Vector2(79.5f, 79.5f);
            float radius = 64f;
            for (int y = 0; y < size; y++)
            {
                for (int x = 0; x < size; x++)
                {
                    Vector2 offset = new Vector2(x, y) - center;
                    float distance = offset.magnitude;
                    float band = 1f - Mathf.Clamp01(Mathf.Abs(distance - radius) / 5.5f);
                    float angle = Mathf.Atan2(offset.y, offset.x);
                    float wave = 0.58f + 0.42f * Mathf.Sin(angle * 7f + distance * 0.18f);
                    float sparkle = Mathf.Pow(Mathf.Max(0f, Mathf.Sin(angle * 13f - distance * 0.09f)), 9f);
                    float alpha = Mathf.Clamp01(band * (wave + sparkle * 0.75f));
                    pixels[y * size + x] = new Color(1f, 1f, 1f, alpha);
                }
            }
            texture.SetPixels(pixels);
            texture.Apply(false, false);
            texture.filterMode = FilterMode.Bilinear;
            texture.wrapMode = TextureWrapMode.Clamp;
            Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, size, size), new Vector2(0.5f, 0.5f), size);
            sprite.name = StringTable.StringAt564();
            return sprite;
        }

        /// <summary>
        /// Reads a font through reflection on a game type and swallows any failure. The fallback
        /// scans TextMeshes outside this layout: it returns the first whose lowercased text and
        /// name contain either table string, or else the first font it met.
        /// </summary>
        private static Font FindGameFont()
        {
            try
            {
                Type type = typeof(scrController).Assembly.GetType(StringTable.StringAt412());
                FieldInfo instanceField = type != null ? type.GetField(StringTable.StringAt413(), BindingFlags.Static | BindingFlags.NonPublic) : null;
                object instance = instanceField != null ? instanceField.GetValue(null) : null;
                FieldInfo fontField = type != null ? type.GetField(StringTable.StringAt414(), BindingFlags.Instance | BindingFlags.Public) : null;
                Font font = fontField != null && instance != null ? fontField.GetValue(instance) as Font : null;
                if (font != null) return font;
            }
            catch
            {
            }
            TextMesh[] meshes = Resources.FindObjectsOfTypeAll<TextMesh>();
            Font fallback = null;
            for (int i = 0; i < meshes.Length; i++)
            {
                TextMesh mesh = meshes[i];
                if (mesh == null || mesh.font == null || RevivedFloorplanObject(mesh.transform)) continue;
                fallback = fallback ?? mesh.font;
                string text = ((mesh.text ?? StringTable.StringAt1()) + StringTable.StringAt81() + (mesh.gameObject.name ?? StringTable.StringAt1())).ToLowerInvariant();
                if (text.Contains(StringTable.StringAt415()) || text.Contains(StringTable.StringAt191()))
                    return mesh.font;
            }
            return fallback;
        }

        /// <summary>
        /// Built once and cached: a 2 by 2 white texture at 2 pixels per unit, so the sprite is one
        /// world unit square.
        /// </summary>
        private Sprite SolidSprite()
        {
            if (solidSprite != null) return solidSprite;
            Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            texture.name = StringTable.StringAt565();
            texture.SetPixels(new[] { Color.white, Color.white, Color.white, Color.white });
            texture.Apply();
            solidSprite = Sprite.Create(texture, new Rect(0f, 0f, 2f, 2f), new Vector2(0.5f, 0.5f), 2f);
            solidSprite.name = StringTable.StringAt565();
            return solidSprite;
        }

        /// <summary>
        /// Joins the rounded x and y with a separator and ignores z. RoundToInt rounds halves to
        /// even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        private static string CellKey(Vector3 position)
        {
            return Mathf.RoundToInt(position.x) + StringTable.StringAt133() + Mathf.RoundToInt(position.y);
        }

        /// <summary>
        /// Same format as the Vector3 overload, so keys from transforms and from grid vectors
        /// match.
        /// </summary>
        private static string CellKey(Vector2 position)
        {
            return Mathf.RoundToInt(position.x) + StringTable.StringAt133() + Mathf.RoundToInt(position.y);
        }
    }
}
