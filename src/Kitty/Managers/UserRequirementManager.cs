/*
 * Decides whether the player meets data-driven requirements. Init reads three config tables,
 * "userreqs", "userreqvalues" and "compoperators", into maps keyed by id, and it groups
 * requirement ids by their GroupId. Evaluate follows one requirement to its value definition and
 * its operator. It reads the current value from game state, from config, or from the player model,
 * then hands that value, the operator and the target value to ComparisonUtils. EvaluateGroup
 * requires every member of a group to pass. Init must run before any evaluation, because the maps
 * are null until then.
 */
using Core;
using gs.data;
using gs.log;
using gs.util;
using Kitty.DataModel;
using Kitty.Utils;
using System.Collections.Generic;
using UnityEngine;

namespace Kitty.Managers
{
    public static class UserRequirementManager
    {
        #region Data Members

        private static readonly gs.log.Logger logger = gs.LoggerFactory.GetLogger<DefaultLogger>();

        private static Dictionary<string, UserReqDef> userReqDefMap;
        /// <summary>
        /// Maps a group id to the ids of its requirements, in the order Init reads them from
        /// config.
        /// </summary>
        private static Dictionary<string, StringList> userReqGroupMap;
        private static Dictionary<string, UserReqValueDef> userReqValueDefMap;
        private static Dictionary<string, CompOperatorDef> compOperatorDefMap;

        #endregion

        #region Constants

        /// <summary>
        /// These are the accepted values of a value definition's DataLocation. They choose whether
        /// DataValue is read as a key into the config data or into the state data.
        /// </summary>
        private const string DATA_LOCATION_CONFIG = "config";
        private const string DATA_LOCATION_STATE = "state";

        /// <summary>
        /// These are the special value types hardcoded in the code
        /// </summary>
        private const string REQ_AccountLevel = "AccountLevel";
        private const string REQ_HardCurrencyValue = "HardCurrencyValue";
        private const string REQ_SoftCurrencyValue = "SoftCurrencyValue";

        #endregion

        #region Lifecycle

        /// <summary>
        /// Dispose runs first so a second Init starts from empty maps. When a config section is
        /// missing, the error is logged and its map is left empty, so every later lookup against it
        /// fails and Evaluate returns false.
        /// </summary>
        public static void Init()
        {
            Dispose();

            userReqDefMap = new Dictionary<string, UserReqDef>();
            userReqGroupMap = new Dictionary<string, StringList>();
            if (Data.Has<Dictionary<string, object>>(KittyDataManager.Config, "userreqs"))
            {
                userReqDefMap = new Dictionary<string, UserReqDef>();
                Dictionary<string, object> reqDefDataMap = Data.Get<Dictionary<string, object>>(KittyDataManager.Config, "userreqs");

                foreach (string key in reqDefDataMap.Keys)
                {
                    UserReqDef reqDef = new UserReqDef(key);
                    userReqDefMap.Add(key, reqDef);

                    // A requirement without a GroupId can only be checked through Evaluate by its
                    // own id.
                    if (!string.IsNullOrEmpty(reqDef.GroupId))
                    {
                        StringList ids;
                        // A group's list is created the first time one of its members appears, so
                        // every group in the map holds at least one id.
                        if (!userReqGroupMap.TryGetValue(reqDef.GroupId, out ids))
                        {
                            ids = new StringList();
                            userReqGroupMap.Add(reqDef.GroupId, ids);
                        }

                        ids.Add(key);
                    }
                }
            }
            else
            {
                logger.Error("Missing User Requirement data!");
            }

            userReqValueDefMap = new Dictionary<string, UserReqValueDef>();
            if (Data.Has<Dictionary<string, object>>(KittyDataManager.Config, "userreqvalues"))
            {
                userReqValueDefMap = new Dictionary<string, UserReqValueDef>();
                Dictionary<string, object> reqValueDefDataMap = Data.Get<Dictionary<string, object>>(KittyDataManager.Config, "userreqvalues");

                foreach (string key in reqValueDefDataMap.Keys)
                {
                    userReqValueDefMap.Add(key, new UserReqValueDef(key));
                }
            }
            else
            {
                logger.Error("Missing User Requirement Value data!");
            }

            compOperatorDefMap = new Dictionary<string, CompOperatorDef>();
            if (Data.Has<Dictionary<string, object>>(KittyDataManager.Config, "compoperators"))
            {
                compOperatorDefMap = new Dictionary<string, CompOperatorDef>();
                Dictionary<string, object> compOperatorDefDataMap = Data.Get<Dictionary<string, object>>(KittyDataManager.Config, "compoperators");

                foreach (string key in compOperatorDefDataMap.Keys)
                {
                    compOperatorDefMap.Add(key, new CompOperatorDef(key));
                }
            }
            else
            {
                logger.Error("Missing Comp Operator data!");
            }
        }

        public static void Dispose()
        {
            if (userReqDefMap != null)
            {
                userReqDefMap.Clear();
            }

            if (userReqGroupMap != null)
            {
                userReqGroupMap.Clear();
            }

            if (userReqValueDefMap != null)
            {
                userReqValueDefMap.Clear();
            }

            if (compOperatorDefMap != null)
            {
                compOperatorDefMap.Clear();
            }
        }

        #endregion

        #region Functionality

        /// <summary>
        /// Returns false, after logging, when the requirement, its value definition or its operator
        /// is not found. The value definition is looked up by the lowercased value id, but the
        /// operator is looked up by its exact id.
        /// </summary>
        public static bool Evaluate(string userReqId, bool logResult = false)
        {
            UserReqDef userReq;
            if (!userReqDefMap.TryGetValue(userReqId, out userReq))
            {
                logger.Error("Could not find User Requirement Def with id '{0}'!", userReqId);
                return false;
            }

            UserReqValueDef userReqValueDef;
            if (!userReqValueDefMap.TryGetValue(userReq.UserReqValue.ToLower() /*fixes mixed case requirement ids*/, out userReqValueDef))
            {
                logger.Error("Could not find User Requirement Value Def with id '{0}'!", userReq.UserReqValue);
                return false;
            }

            CompOperatorDef compOperatorDef;
            if (!compOperatorDefMap.TryGetValue(userReq.CompOperator, out compOperatorDef))
            {
                logger.Error("Could not find Comp Operator with id '{0}'!", userReq.CompOperator);
                return false;
            }

            string value = null;
            bool result = false;

            // A non-empty DataLocation means the value is read as a string at the DataValue key in
            // state or config. An empty DataValue, a location other than the two constants, or a
            // key that is absent all leave the value null.
            if (!string.IsNullOrEmpty(userReqValueDef.DataLocation))
            {
                if (!string.IsNullOrEmpty(userReqValueDef.DataValue))
                {
                    switch (userReqValueDef.DataLocation)
                    {
                        case DATA_LOCATION_STATE:
                            if (Data.Has<string>(KittyDataManager.State, userReqValueDef.DataValue))
                            {
                                value = Data.Get<string>(KittyDataManager.State, userReqValueDef.DataValue);
                            }
                            break;

                        case DATA_LOCATION_CONFIG:
                            if (Data.Has<string>(KittyDataManager.Config, userReqValueDef.DataValue))
                            {
                                value = Data.Get<string>(KittyDataManager.Config, userReqValueDef.DataValue);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Without a DataLocation, the value comes from the player model, matched against
                // the requirement's value id exactly as written. For example, "AccountLevel" with
                // the player at level 12 yields "12".
                switch (userReq.UserReqValue)
                {
                    case REQ_AccountLevel:
                        value = PlayerModel.Instance.Level.ToString();
                        break;

                    case REQ_HardCurrencyValue:
                        value = PlayerModel.Instance.CurrencyBalance("premium").ToString();
                        break;

                    case REQ_SoftCurrencyValue:
                        value = PlayerModel.Instance.CurrencyBalance("soft").ToString();
                        break;
                }
            }

            // Tracing the example, a value of "12" is compared with CompValue using the operator
            // and the ValueType of the value definition. A null value skips the comparison, so the
            // result stays false.
            if (value != null)
            {
                result = ComparisonUtils.CompareValues(value, compOperatorDef.Operator, userReq.CompValue, userReqValueDef.ValueType);
            }
            else
            {
                // The placeholder only fills the debug line below, so it never reaches the
                // comparison.
                value = "VALUE_NOT_FOUND";
                logger.Error("User Requirement Type {0} was not handled!", userReq.UserReqValue);
            }

            if (logResult)
            {
                Debug.Log(string.Format("UserRequirement.Evaluate {0}: [{1}] {2} [{3}] {4} == {5}", userReqId, userReq.UserReqValue, value, compOperatorDef.Operator, userReq.CompValue, result.ToString()));
            }

            return result;
        }

        /// <summary>
        /// Checks the members in list order and stops at the first one that fails. An unknown group
        /// id returns false.
        /// </summary>
        public static bool EvaluateGroup(string userReqGroupId, bool logResult = false)
        {
            StringList userReqIds;
            if (!userReqGroupMap.TryGetValue(userReqGroupId, out userReqIds))
            {
                logger.Error("Could not find User Requirement Group with id '{0}'!", userReqGroupId);
                return false;
            }

            foreach (string userReqId in userReqIds)
            {
                if (!Evaluate(userReqId, logResult))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
