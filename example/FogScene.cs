/*
 * Builds a small fog-of-war test world and prints its fog texture as text. Create makes the grid
 * first, then the fog plane and the Map, which share one material. It then adds a wall, three
 * viewers and a hidden enemy, and sets each one up before SetActive so its components start with
 * their fields already set. Draw reads the global FogOfWarGrid.inst, so it works only after Create
 * has built the grid.
 */
using System.Text;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The fog of war scene: a grid of 20 x 20 cells of 1, the fog plane, a wall, three viewers and an
/// enemy that shows only in sight.
/// </summary>
public class FogScene
{
    public FogOfWarGrid Grid;
    public Map Map;
    public Material FogMaterial;
    public Renderer Enemy;

    public static FogScene Create(Map.viewType viewType)
    {
        var scene = new FogScene();
        scene.Grid = CreateGrid(20);
        scene.Map = CreateMap(viewType, out scene.FogMaterial);

        // The box spans x from -3 to 3 and z from 1 to 2.
        var wall = Build.Object("Wall", new Vector3(0, 0, 1.5f));
        Build.Add<BoxCollider>(wall).size = new Vector3(6, 2, 1);
        Build.Add<ObstractGrid>(wall);
        wall.SetActive(true);

        var scout = CreateViewer("Scout", new Vector3(-6.5f, 0, 0.5f), 3);
        Build.Add<MoveAgent>(scout.gameObject);
        scout.gameObject.SetActive(true);

        var wanderer = CreateViewer("Wanderer", new Vector3(6.5f, 0, -6.5f), 3);
        Build.Add<NavMeshAgent>(wanderer.gameObject);
        Build.Add<NavAI>(wanderer.gameObject);
        wanderer.gameObject.SetActive(true);

        var sentry = CreateViewer("Sentry", new Vector3(0.5f, 0, -1.5f), 5);
        Build.Add<DelayDie>(sentry.gameObject).time = 8;
        sentry.gameObject.SetActive(true);

        // The enemy starts 6 units north of the scout, twice the scout's radius of 3. It is about
        // 10.6 units from the sentry, which is beyond the sentry's radius of 5.
        var enemy = Build.Object("Enemy", new Vector3(-6.5f, 0, 6.5f));
        scene.Enemy = Build.Add<Renderer>(enemy);
        Build.Add<FogAgent>(enemy);
        enemy.SetActive(true);
        return scene;
    }

    public static FogOfWarGrid CreateGrid(float size)
    {
        var go = Build.Object("FogOfWarGrid");
        var grid = Build.Add<FogOfWarGrid>(go);
        grid.xSize = size;
        grid.zSize = size;
        go.SetActive(true);
        return grid;
    }

    public static Map CreateMap(Map.viewType viewType, out Material material)
    {
        // One material feeds both the plane's renderer and the fog effect. It is also returned
        // through the out parameter so the caller can read its shader values afterwards.
        material = new Material();
        var plane = Build.Object("FogPlane");
        Build.Add<Renderer>(plane).sharedMaterial = material;
        Build.Add<FogWarEffect>(plane).material = material;
        plane.SetActive(true);

        var go = Build.Object("Map");
        var map = Build.Add<Map>(go);
        map.viewtype = viewType;
        map.FogPlane = plane.transform;
        go.SetActive(true);
        return map;
    }

    /// <summary>
    /// A viewer left inactive, for the caller to add to and activate.
    /// </summary>
    public static FogCharacter CreateViewer(string name, Vector3 position, float radius)
    {
        return Build.Add<FogCharacter>(Build.Object(name, position), "radius", radius);
    }

    /// <summary>
    /// The fog texture as text, north at the top: '.' seen, '~' fog, '#' obstacle.
    /// </summary>
    public static string Draw()
    {
        var grid = FogOfWarGrid.inst;
        var texture = grid.fogTextrue.texture;
        var text = new StringBuilder();
        // Rows run from zNum - 1 down to 0, so the northern row prints first.
        for (var z = grid.zNum - 1; z >= 0; z--)
        {
            for (var x = 0; x < grid.xNum; x++)
            {
                // The pixel is read mirrored on both axes. With 20 cells each way, cell x = 3, z =
                // 2 samples pixel (16, 17). A cell counts as seen when its green channel is above
                // 0.3.
                var seen = texture.GetPixel(grid.xNum - 1 - x, grid.zNum - 1 - z).g > 0.3f;
                // The map is read row by row, so that same cell is index 2 * 20 + 3 = 43. The
                // obstacle test comes first, so a wall cell prints '#' even when its pixel counts
                // as seen.
                text.Append(grid.getMapData(z * grid.xNum + x) == 1 ? '#' : seen ? '.' : '~');
            }
            text.AppendLine();
        }
        return text.ToString();
    }
}
