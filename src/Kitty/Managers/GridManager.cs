/*
 * Keeps a static registry of world grids keyed by grid Id. AddGrid, RemoveGrid and GetGrid work on
 * that one dictionary, and Dispose disposes every registered grid before emptying the registry.
 */
using Core.AssetManager;
using System.Collections.Generic;

namespace Kitty.Managers
{
    public static class GridManager
    {
        private static Dictionary<string, global::Kitty.GameStates.World.Grid> gridMap = new Dictionary<string, global::Kitty.GameStates.World.Grid>();

        public static void LoadDefs()
        {
        }

        public static void LoadModels()
        {
        }

        public static void Dispose()
        {
            foreach (KeyValuePair<string, global::Kitty.GameStates.World.Grid> pair in gridMap)
            {
                pair.Value.Dispose();
            }

            gridMap.Clear();
        }

        /// <summary>
        /// When the id is already registered, the first grid stays and the new one is ignored.
        /// </summary>
        public static void AddGrid(global::Kitty.GameStates.World.Grid grid)
        {
            if (!gridMap.ContainsKey(grid.Id))
            {
                gridMap.Add(grid.Id, grid);
            }
        }

        /// <summary>
        /// Only unregisters the grid and does not call Dispose on it, so whoever removes it keeps
        /// responsibility for it.
        /// </summary>
        public static void RemoveGrid(string id)
        {
            if (gridMap.ContainsKey(id))
            {
                gridMap.Remove(id);
            }
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing.
        /// </summary>
        public static global::Kitty.GameStates.World.Grid GetGrid(string id)
        {
            global::Kitty.GameStates.World.Grid grid;
            if (gridMap.TryGetValue(id, out grid))
            {
                return grid;
            }

            return null;
        }
    }
}
