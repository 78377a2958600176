/*
 * Looks up the next upgrade step for a building group from a curve definition loaded under the key
 * "buildingupgradescurve". LoadDefs must run before GetNextUpgradeEntryForBuildingGroup or
 * BuildingUpgradesDef are used, because the definition field stays null until then.
 */
using gs.data;
using gs.log;
using gs.util;
using Kitty.DataModel;
using Kitty.GameStates.World.Buildings;
using Kitty.GameStates.World.Managers;
using Kitty.Managers;
using UnityEngine;

namespace Kitty.Managers
{
    public class BuildingUpgradeManager
    {
        #region Data Members

        private static BuildingUpgradesCurveDef buildingUpgradesDef;

        #endregion

        #region Public Methods

        public static void LoadDefs()
        {
            buildingUpgradesDef = new BuildingUpgradesCurveDef("buildingupgradescurve");
        }

        public static void Dispose()
        {

        }

        /// <summary>
        /// Returns null when the group has no curve entries, when no storage building exists for
        /// the group, or when no entry has the next tier, for example at the top tier. Otherwise it
        /// returns the first entry in list order whose Tier is one above the building's: a building
        /// at tier 2 gets the entry with Tier 3.
        /// </summary>
        public static BuildingUpgradesCurveDef.BuildingUpgradeCurveEntry GetNextUpgradeEntryForBuildingGroup(string buildingGroup)
        {
            if (!buildingUpgradesDef.BuildingUpgradeEntriesMap.ContainsKey(buildingGroup))
            {
                return null;
            }

            StorageBuilding sb = BuildingManager.GetStorageBuildingByGroup(buildingGroup);

            if (sb == null)
            {
                return null;
            }
            
            int nextUpgradeTier = sb.Model.Tier + 1;

            foreach (BuildingUpgradesCurveDef.BuildingUpgradeCurveEntry entry in buildingUpgradesDef.BuildingUpgradeEntriesMap[buildingGroup])
            {
                if (entry.Tier == nextUpgradeTier)
                {
                    return entry;
                }
            }

            return null;
        }

        #endregion

        #region Static Access

        public static BuildingUpgradesCurveDef BuildingUpgradesDef
        {
            get
            {
                return buildingUpgradesDef;
            }
        }

        #endregion
    }

}
