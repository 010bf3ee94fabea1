/*
 * Holds a player's saved profile as public fields and converts it to and from a SimpleJSON tree.
 * ToJsonClass copies the fields into a new JSONClass. Dictionaries become arrays of small objects
 * holding a "key" and a value part, and lists become plain arrays. ToThis reads a node of that
 * shape back into the current instance, and the static ToUserData reads the same shape into an
 * instance passed to it. Both readers update only the fields whose key is present, so a partial
 * node changes just those fields. A handful of fields are never written or read by these methods,
 * so they exist only in memory.
 */
using System.Collections.Generic;

using UnityEngine;

using DProject;

using SimpleJSON;

namespace DataNetworkTransfer

{

    /// <summary>
    /// The field initializers here are the values a reader leaves in place when a key is absent.
    /// For example, a new instance loaded from a node without those keys keeps tutorialStep 1,
    /// langUse 1, sensitivity 1.0 and all three sound and ammo flags true.
    /// </summary>
    public class UserData

    {

        /// <summary>
        /// Written only when non-null and non-empty, and the same holds for fbid, twid and ggid
        /// below. An empty id therefore never overwrites a stored one when the output is later read
        /// back.
        /// </summary>
        public string     udid                ;

        public string     fbid                ;

        public string     twid                ;

        public string     ggid                ;

        public int        userType            ;

        /// <summary>
        /// Neither written by ToJsonClass nor read by either loader, so its value never leaves the
        /// running instance.
        /// </summary>
        public bool       isSynchonized       ;

        /// <summary>
        /// Stored in the JSON as a decimal string, not a number. Readers parse it with int.Parse
        /// and then raise any negative result to 0.
        /// </summary>
        public int        gameMoney           ;

        public int        tapjoyMoney         ;

        /// <summary>
        /// Also stored as a string. ToThis parses it through ProtectedInt.Parse and casts the
        /// result to int, while ToUserData uses plain int.Parse.
        /// </summary>
        public int        payMoney            ;

        public int        level               ;

        /// <summary>
        /// Serialized under the lowercase key "xp", not "XP".
        /// </summary>
        public int        XP                  ;

        public int        grenadesCount       ;

        public int        aidKitCount         ;

        public int        curLevelBossMission ;

        public int        curIndexMission     ;

        public int        countBattleInit     ;

        /// <summary>
        /// Starts as three zero entries. A load that finds this key allocates a new array as long
        /// as the stored one, so after loading, the length follows the saved data rather than
        /// staying at three.
        /// </summary>
        public long[]     lastTimeFreeSpin    = new long[3];

        /// <summary>
        /// Has no initializer, so it must be assigned before ToJsonClass is called, because that
        /// method reads its Length.
        /// </summary>
        public float[]    remainFreeSpinTime  ;

        /// <summary>
        /// Written as a JSON double and truncated back to long on load. Whole numbers up to 2^53 in
        /// magnitude make the round trip exactly.
        /// </summary>
        public long       lastTimeOpenStarterPack;



        public int 						curArmor ;

        /// <summary>
        /// Persisted as an array of objects shaped {"key", "InfoArmor": {"level", "durability"}}.
        /// Only those two InfoArmor fields are saved and restored.
        /// </summary>
        public Dictionary<int, InfoArmor>       armor                   				 = new Dictionary<int, InfoArmor>();

        public Dictionary<int, int>             inventory               				 = new Dictionary<int, int>();

        /// <summary>
        /// The values are strings, so they are written and read as JSON strings, not through AsInt.
        /// </summary>
        public Dictionary<int, string>          inventoryOverHeat       				 = new Dictionary<int, string>();

        public Dictionary<int, int>             unlockinventory               	         = new Dictionary<int, int>();

        public Dictionary<int, int>             ammoInventory           				 = new Dictionary<int, int>();

        public Dictionary<int, int>             equipedItems            				 = new Dictionary<int, int>();

        public List<int>                        listBattleWaitInit      				 = new List<int>();

        /// <summary>
        /// Loaders rebuild this dictionary keyed by each entry's idPosition rather than by the
        /// stored "key". An entry saved under a key different from its idPosition therefore comes
        /// back under its idPosition.
        /// </summary>
        public Dictionary<int, MisssionInfo>    dicMission              				 = new Dictionary<int, MisssionInfo>();

        public float         sensitivity                 = 1.0f;

        public bool          isEnableSoundBG             = true;

        public bool          isEnableSoundEffect         = true;

        public bool          isAutoBuyAmmo               = true;

        public int           showDamageType              ;

        public string        dataEvent                   = string.Empty;

        /// <summary>
        /// The only dictionary with string keys. Its keys are written as JSON strings, while every
        /// other dictionary writes an int key.
        /// </summary>
        public Dictionary<string, int>  eventItems       = new Dictionary<string, int>();

        public Dictionary<int, int> inventoryBoostItem   = new Dictionary<int, int>();



        /// <summary>
        /// Has no initializer, and ToJsonClass iterates it directly. This list, currAchievementData
        /// and questMissionData must all be assigned before serializing.
        /// </summary>
        public List<int>                        listAchievedId;

        /// <summary>
        /// The enum keys are saved as their int values and cast back on load. A saved entry
        /// therefore maps to whichever AchievementType member has that number when it is read.
        /// </summary>
        public Dictionary<AchievementType, int> currAchievementData;



        public int                              levelQuestMission;

        /// <summary>
        /// Each QuestData is saved as nine flat fields and rebuilt on load through
        /// QuestData.createQuestData, not by assigning fields one by one.
        /// </summary>
        public Dictionary<int, QuestData>       questMissionData;

        public List<int>                        skippedQuest = new List<int>();

        public Dictionary<int, bool>            questReceivedStatus = new Dictionary<int, bool>();

        public Dictionary<int, int>             questLoopCount    = new Dictionary<int, int>();

        public Dictionary<int, int>             achievementLoopCount = new Dictionary<int, int>();



        public int           currSkull						 ;

        /// <summary>
        /// Defaults to 1. A node without "tutorialStep" leaves that value unchanged.
        /// </summary>
        public int           tutorialStep                 = 1 ;

        public int           dayHaveBonusMission			 ;

        public int           idGunSale						 ;

        /// <summary>
        /// Like the other long timestamps, this is stored as a double and truncated back to long
        /// when read.
        /// </summary>
        public long          timeSaleEnd					 ;

        public int           playBatleTime                ;

        public int           playFreeSpinTime			     ;

        public bool          isShowedStarterPack          ;

        public bool          isBoughtStarterPack          ;



        /// <summary>
        /// Persisted under the key "langUse2", and countryCode under "countryCode2". A node that
        /// uses the bare names "langUse" or "countryCode" leaves these two fields untouched.
        /// </summary>
        public int           langUse                      = 1       ;

        public string        countryCode                  = string.Empty;



        public int dayFirstGetGift                        ;

        /// <summary>
        /// Persisted under the key "curGiftGot", not under its own name.
        /// </summary>
        public int countLastDayGift                       ;

        public bool isRate5OK                             ;

        public bool isReceiveGoldLiked                    ;



        public bool isFirstInvited                        ;

        public bool isReceiveGoldInvited                  ;



        public string      dataPreviewZombie                = string.Empty;

        /// <summary>
        /// Unlike dataPreviewZombie, this is never serialized, so it only lasts as long as the
        /// instance.
        /// </summary>
        public string      dataPreviewZombieTemp            = string.Empty;



        public int numPeopleInvited                       ;



        /// <summary>
        /// Saved as a plain JSON array of strings. A load replaces the whole list, order preserved.
        /// </summary>
        public List<string> usedGiftCode                  = new List<string>();



        public int dayGetFreeFB                           ;



        /// <summary>
        /// sessionId, numberOf100Pack, numberOf50Pack, isFirstIAPSession and skipTracking are not
        /// touched by ToJsonClass or the loaders, so each new instance starts from its initializer.
        /// </summary>
        public int sessionId                              ;

        public int numberOf100Pack                        ;

        public int numberOf50Pack                         ;



        public bool isFirstIAPSession                     = true;

        public bool skipTracking                          ;



        /// <summary>
        /// The last field both written by ToJsonClass and read by the loaders.
        /// </summary>
        public int moneyGameRewardLimit                    ;

        

		/// <summary>
		/// Builds and returns a fresh JSONClass from the current fields without changing the
		/// instance. Scalars go in as JSON numbers or bools, except gameMoney and payMoney, which
		/// go in as text. Each collection is written in its own enumeration order, and the output's
		/// key names are the ones ToThis and ToUserData look up.
		/// </summary>
		public JSONClass ToJsonClass()

		{

			JSONClass userNode = new JSONClass();

			// Empty or null ids are skipped rather than written as "". A reader given this output
			// keeps whatever id it already holds.
			if(udid != null && udid.Length > 0)

			{

				userNode["udid"] = udid;

			}

			if(fbid != null && fbid.Length > 0)

			{

				userNode["fbid"] = fbid;

			}



			if(twid != null && twid.Length > 0)

			{

				userNode["twid"] = twid;

			}

			if(ggid != null && ggid.Length > 0)

			{

				userNode["ggid"] = ggid;

			}

			userNode["userType"].AsInt = userType;

			// Written as its ToString text. The readers hand this text straight to int.Parse.
			userNode["gameMoney"]      = gameMoney.ToString();

			userNode["tapjoyMoney"].AsInt = tapjoyMoney;

			userNode["payMoney"] = payMoney.ToString();

			userNode["level"].AsInt = level;

			userNode["xp"].AsInt = XP;

			userNode["grenadesCount"].AsInt = grenadesCount;

			userNode["aidKitCount"].AsInt = aidKitCount;

			userNode["curLevelBossMission"].AsInt = curLevelBossMission;

			userNode["curIndexMission"].AsInt = curIndexMission;

			userNode["countBattleInit"].AsInt = countBattleInit;



			// One array element per slot, so {1000, 0, 0} becomes [1000, 0, 0]. The long values
			// are stored through AsDouble.
			for (int i = 0; i < lastTimeFreeSpin.Length; i++)

			{

				userNode["lastTimeFreeSpin"][i].AsDouble = lastTimeFreeSpin[i];

			}



			// Throws a NullReferenceException before anything later is written if
			// remainFreeSpinTime was never assigned, since the loop reads its Length.
			for (int i = 0; i < remainFreeSpinTime.Length; i++)

			{

				userNode["remainFreeSpinTime"][i].AsFloat = remainFreeSpinTime[i];

			}

			userNode["lastTimeOpenStarterPack"].AsDouble = lastTimeOpenStarterPack;



			userNode["curArmor"].AsInt = curArmor;

			// b is the running element index within each output array. It is reset to 0 before
			// every collection so that each array starts at element 0.
			int b = 0;

			foreach (KeyValuePair<int, InfoArmor> pair6 in this.armor)

			{

				// For example, armor {5: level 2, durability 80} is written as "armor": [{"key":
				// 5, "InfoArmor": {"level": 2, "durability": 80}}].
				userNode["armor"][b]["key"].AsInt           							= pair6.Key;

				userNode["armor"][b]["InfoArmor"]["level"].AsInt      					= pair6.Value.level;

				userNode["armor"][b]["InfoArmor"]["durability"].AsInt      				= pair6.Value.durability;



				b++;

			}



			b = 0;

			// Each pair becomes {"key": k, "value": v}. For example, inventory {3: 10, 7: 1}
			// yields [{"key":3,"value":10},{"key":7,"value":1}] in enumeration order.
			foreach (KeyValuePair<int, int> pair2 in this.inventory)

			{

				userNode["inventory"][b]["key"].AsInt           = pair2.Key;

				userNode["inventory"][b]["value"].AsInt         = pair2.Value;



				b++;

			}



			b = 0;

			foreach (KeyValuePair<int, int> pair16 in this.unlockinventory)

			{

				userNode["unlockinventory"][b]["key"].AsInt           = pair16.Key;

				userNode["unlockinventory"][b]["value"].AsInt         = pair16.Value;



				b++;

			}



			b = 0;

			foreach (KeyValuePair<int, int> pair3 in this.ammoInventory)

			{

				userNode["ammoInventory"][b]["key"].AsInt           = pair3.Key;

				userNode["ammoInventory"][b]["value"].AsInt         = pair3.Value;



				b++;

			}



			b = 0;

			foreach (KeyValuePair<int, int> pair5 in this.equipedItems)

			{

				userNode["equipedItems"][b]["key"].AsInt        = pair5.Key;

				userNode["equipedItems"][b]["value"].AsInt      = pair5.Value;



				b++;

			}



			// b is reset here, but this list loop indexes by i, so the list becomes a plain array
			// of ints.
			b = 0;

			for (int i = 0; i < listBattleWaitInit.Count; i++)

			{

				userNode["listBattleWaitInit"][i].AsInt  = listBattleWaitInit[i];

			}



			b = 0;

			foreach (KeyValuePair<int, MisssionInfo> pair6x in this.dicMission)

			{

				// Writes the dictionary key alongside idPosition, although both readers key the
				// rebuilt dictionary by idPosition.
				userNode["dicMission"][b]["key"].AsInt           							 = pair6x.Key;

				userNode["dicMission"][b]["MisssionInfo"]["battleInfoID"].AsInt              = pair6x.Value.battleInfoID;

				userNode["dicMission"][b]["MisssionInfo"]["iconID"].AsInt                    = pair6x.Value.iconID;

				userNode["dicMission"][b]["MisssionInfo"]["idPosition"].AsInt                = pair6x.Value.idPosition;



				b++;

			}



			// Settings flags and the damage display mode are written as plain JSON bool and int
			// values.
			userNode["sensitivity"].AsFloat     = sensitivity;

			userNode["isEnableSoundBG"].AsBool  = isEnableSoundBG;

			userNode["isEnableSoundEffect"].AsBool = isEnableSoundEffect;



			userNode["isAutoBuyAmmo"].AsBool = isAutoBuyAmmo;



			userNode["showDamageType"].AsInt = showDamageType;



			b = 0;

			foreach (KeyValuePair<int, int> pair7 in this.inventoryBoostItem)

			{

				userNode["inventoryBoostItem"][b]["key"].AsInt           					 = pair7.Key;

				userNode["inventoryBoostItem"][b]["value"].AsInt         					 = pair7.Value;



				b++;

			}



			// dataEvent goes in as a single string value, whatever text it holds.
			userNode["dataEvent"] = dataEvent;

			b = 0;

			foreach (KeyValuePair<string, int> pair8 in this.eventItems)

			{

				// The key is assigned as a string, so it is stored as JSON text rather than
				// through AsInt.
				userNode["eventItems"][b]["key"] 				= pair8.Key;

				userNode["eventItems"][b]["value"].AsInt         	= pair8.Value;



				b++;

			}



			b = 0;

			for (int i = 0; i < listAchievedId.Count; i++)

			{

				userNode["listAchievedId"][i].AsInt  				= listAchievedId[i];

			}



			b = 0;

			foreach (KeyValuePair<AchievementType, int> pair9 in this.currAchievementData)

			{

				// The enum key is cast to int for storage. The readers cast it back to
				// AchievementType.
				userNode["currAchievementData"][b]["key"].AsInt          							 = (int)pair9.Key;

				userNode["currAchievementData"][b]["value"].AsInt        							 = pair9.Value;



				b++;

			}



			userNode["levelQuestMission"].AsInt				= levelQuestMission;

			userNode["currSkull"].AsInt						= currSkull;

			b = 0;

			foreach (KeyValuePair<int, QuestData> pair10 in this.questMissionData)

			{

				userNode["questMissionData"][b]["key"].AsInt           								= pair10.Key;

				// Nine QuestData fields are flattened under "QuestData". questType is stored as
				// its int value and rewarded as a bool.
				userNode["questMissionData"][b]["QuestData"]["questId"].AsInt      				= pair10.Value.questId;

				userNode["questMissionData"][b]["QuestData"]["questType"].AsInt     				= (int)pair10.Value.questType;

				userNode["questMissionData"][b]["QuestData"]["counterObjective"].AsInt     			= pair10.Value.counterObjective;

				userNode["questMissionData"][b]["QuestData"]["currCounter"].AsInt     				= pair10.Value.currCounter;

				userNode["questMissionData"][b]["QuestData"]["oldCounter"].AsInt     				= pair10.Value.oldCounter;

				userNode["questMissionData"][b]["QuestData"]["idObject"].AsInt     					= pair10.Value.idObject;

				userNode["questMissionData"][b]["QuestData"]["rewardPaymentMoney"].AsInt     			= pair10.Value.rewardPaymentMoney;

				userNode["questMissionData"][b]["QuestData"]["rewarded"].AsBool     					= pair10.Value.rewarded;

				userNode["questMissionData"][b]["QuestData"]["oneTimeOffer"].AsInt     					= pair10.Value.oneTimeOffer;



				b++;

			}



			b = 0;

			foreach (KeyValuePair<int , bool> pair11 in this.questReceivedStatus)

			{

				// Stores the bool status per quest id, and the loop-count dictionaries that follow
				// use the same key/value layout with int values.
				userNode["questReceivedStatus"][b]["key"].AsInt             					 	        = pair11.Key;

				userNode["questReceivedStatus"][b]["value"].AsBool                                          = pair11.Value;



				b++;

			}



			b = 0;

			foreach (KeyValuePair<int , int> pair12 in this.questLoopCount)

			{

				userNode["questLoopCount"][b]["key"].AsInt             					 	        = pair12.Key;

				userNode["questLoopCount"][b]["value"].AsInt                                        = pair12.Value;

				b++;

			}



			b = 0;

			foreach (KeyValuePair<int , int> pair14 in this.achievementLoopCount)

			{

				userNode["achievementLoopCount"][b]["key"].AsInt             					 	        = pair14.Key;

				userNode["achievementLoopCount"][b]["value"].AsInt                                        = pair14.Value;

				b++;

			}



			// Tutorial, sale and starter-pack state are written as scalars. timeSaleEnd, being
			// long, goes through AsDouble like the other timestamps.
			userNode["tutorialStep"].AsInt					= tutorialStep;

			userNode["dayHaveBonusMission"].AsInt			= dayHaveBonusMission;

			userNode["idGunSale"].AsInt						= idGunSale;

			userNode["timeSaleEnd"].AsDouble				= timeSaleEnd;

			userNode["playBatleTime"].AsInt					= playBatleTime;

			userNode["playFreeSpinTime"].AsInt				= playFreeSpinTime;

			userNode["isShowedStarterPack"].AsBool			= isShowedStarterPack;

			userNode["isBoughtStarterPack"].AsBool			= isBoughtStarterPack;



			// These two keys carry a "2" suffix, and the readers look for the same suffixed names.
			userNode["langUse2"].AsInt						= langUse;

			userNode["countryCode2"]                        = countryCode;



			userNode["dayFirstGetGift"].AsInt             = dayFirstGetGift;

			// countLastDayGift is saved under "curGiftGot". A rename on either side breaks the
			// round trip.
			userNode["curGiftGot"].AsInt                  = countLastDayGift;

			userNode["isRate5OK"].AsBool                  = isRate5OK;

			userNode["isReceiveGoldLiked"].AsBool         = isReceiveGoldLiked;



			userNode["isFirstInvited"].AsBool         = isFirstInvited;

			userNode["isReceiveGoldInvited"].AsBool   = isReceiveGoldInvited;

			userNode["numPeopleInvited"].AsInt        = numPeopleInvited;



			userNode["dayGetFreeFB"].AsInt 				= dayGetFreeFB;



			b = 0;

			for (int i = 0; i < usedGiftCode.Count; i++)

			{

				// Each gift code is assigned as a string element, in list order.
				userNode["usedGiftCode"][i]  				= usedGiftCode[i];

			}



			userNode["dataPreviewZombie"] = this.dataPreviewZombie;



			b = 0;

			// Overheat values are strings, so only the key goes through AsInt.
			foreach (KeyValuePair<int, string> pair15 in this.inventoryOverHeat)

			{

				userNode["inventoryOverHeat"][b]["key"].AsInt           					 = pair15.Key;

				userNode["inventoryOverHeat"][b]["value"]  				   					 = pair15.Value;



				b++;

			}



			userNode["moneyGameRewardLimit"].AsInt 				= moneyGameRewardLimit;

			// Returns the node without converting it to text. Callers choose how to serialize it.
			return userNode;

		}



		/// <summary>
		/// Loads a node of the shape ToJsonClass produces into this instance in place. Each key is
		/// tested first; a missing key compares equal to null, so its field keeps its current
		/// value. A collection whose key is present has its contents replaced entirely. The method
		/// also sets DSystem.instance.isLoadedCountry, which ToUserData does not.
		/// </summary>
		public void ToThis(SimpleJSON.JSONNode userNode)

		{

			// Logs the whole node as text on every call.
			Debug.Log("userNode " + userNode.ToString());



			// Ids are assigned from the node's string value without the non-empty check
			// ToJsonClass applies on the way out.
			if (userNode["udid"] != null)

			{

				udid = userNode["udid"];

			}



			if (userNode["fbid"] != null)

			{

				fbid = userNode["fbid"];

			}



			if (userNode["twid"] != null)

			{

				twid = userNode["twid"];

			}



			if (userNode["ggid"] != null)

			{

				ggid = userNode["ggid"];

			}



			if(userNode["userType"] != null)

			{

				userType = userNode["userType"].AsInt;

			}



			if(userNode["gameMoney"] != null)

			{

				// int.Parse throws on text that is not an integer or lies outside int range.
				// Nothing here catches it, so every field after this point would stay unloaded.
				gameMoney = int.Parse(userNode["gameMoney"]);

			}

			// Runs whether or not "gameMoney" was present, so a negative balance already on the
			// instance is also reset. For example, "-50" loads as 0.
			if(gameMoney < 0)

			{

				gameMoney = 0;

			}



			if(userNode["tapjoyMoney"] != null)

			{

				tapjoyMoney = userNode["tapjoyMoney"].AsInt;

			}



			if(userNode["payMoney"] != null)

			{

				// Parsed through ProtectedInt.Parse and then cast to int, unlike the plain
				// int.Parse that ToUserData uses.
				payMoney = (int)ProtectedInt.Parse(userNode["payMoney"]);

			}



			if(userNode["level"] != null)

			{

				level = userNode["level"].AsInt;

			}



			if(userNode["xp"] != null)

			{

				XP = userNode["xp"].AsInt;

			}



			if(userNode["grenadesCount"] != null)

			{

				grenadesCount = userNode["grenadesCount"].AsInt;

			}



			if(userNode["aidKitCount"] != null)

			{

				aidKitCount = userNode["aidKitCount"].AsInt;

			}



			if(userNode["curLevelBossMission"] != null)

			{

				curLevelBossMission = userNode["curLevelBossMission"].AsInt;

			}



			if(userNode["curIndexMission"] != null)

			{

				curIndexMission = userNode["curIndexMission"].AsInt;

			}



			if(userNode["countBattleInit"] != null)

			{

				countBattleInit = userNode["countBattleInit"].AsInt;

			}



			if(userNode["lastTimeFreeSpin"] != null)

			{

				// Reparses the subtree's text into a standalone node, then sizes the array from
				// its Count. A stored [1000, 2000] gives a two-element array, replacing the
				// default three slots.
				SimpleJSON.JSONNode jsonFreeSpin = SimpleJSON.JSONNode.Parse(userNode["lastTimeFreeSpin"].ToString());

				lastTimeFreeSpin = new long[jsonFreeSpin.Count];

				if(jsonFreeSpin != null)

				{

					for(int i = 0; i < jsonFreeSpin.Count; i++)

					{

						// The cast truncates any fractional part, so 1000.9 loads as 1000.
						lastTimeFreeSpin[i]  = (long)jsonFreeSpin[i].AsDouble;

					}

				}

			}



			if(userNode["remainFreeSpinTime"] != null)

			{

				SimpleJSON.JSONNode jsonRemainFreeSpin = SimpleJSON.JSONNode.Parse(userNode["remainFreeSpinTime"].ToString());

				// The float array is rebuilt at the stored length in the same way, so its size
				// follows the saved data.
				remainFreeSpinTime = new float[jsonRemainFreeSpin.Count];

				if(jsonRemainFreeSpin != null)

				{

					for(int i = 0; i < jsonRemainFreeSpin.Count; i++)

					{

						remainFreeSpinTime[i] = jsonRemainFreeSpin[i].AsFloat;

					}

				}

			}



			if(userNode["lastTimeOpenStarterPack"] != null)

			{

				lastTimeOpenStarterPack = (long)userNode["lastTimeOpenStarterPack"].AsDouble;

			}



			if(userNode["curArmor"] != null)

			{

				curArmor = userNode["curArmor"].AsInt;

			}



			if(userNode["armor"] != null)

			{

				SimpleJSON.JSONNode json1 = SimpleJSON.JSONNode.Parse(userNode["armor"].ToString());

				// A fresh dictionary is used, so armor entries missing from the node are dropped
				// rather than merged.
				armor = new Dictionary<int, InfoArmor>();

				if(json1 != null)

				{

					for(int i = 0; i < json1.Count; i++)

					{

						int key                         = json1[i]["key"].AsInt;

						InfoArmor data = new InfoArmor();

						data.level 						= json1[i]["InfoArmor"]["level"].AsInt;

						data.durability     				= json1[i]["InfoArmor"]["durability"].AsInt;

						// Indexer assignment means that if two elements share a key, the later one
						// wins. The same holds for every dictionary loaded below.
						armor[key]       					= data;

						

					}

				}

			}



			if(userNode["inventory"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventory"].ToString());

				// Replaces the field with a new dictionary. Code still holding the previous
				// inventory object keeps seeing the old entries.
				inventory = new Dictionary<int, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						int value       = json2[i]["value"].AsInt;



						inventory[key]  = value;

					}

				}

			}



			if(userNode["unlockinventory"] != null)

			{

				SimpleJSON.JSONNode json15 = SimpleJSON.JSONNode.Parse(userNode["unlockinventory"].ToString());

				unlockinventory = new Dictionary<int, int>();

				if(json15 != null)

				{

					for(int i = 0; i < json15.Count; i++)

					{

						int key         = json15[i]["key"].AsInt;

						int value       = json15[i]["value"].AsInt;



						unlockinventory[key]  = value;

					}

				}

			}



			if(userNode["ammoInventory"] != null)

			{

				SimpleJSON.JSONNode json3 = SimpleJSON.JSONNode.Parse(userNode["ammoInventory"].ToString());

				ammoInventory = new Dictionary<int, int>();

				if(json3 != null)

				{

					for(int i = 0; i < json3.Count; i++)

					{

						int key         = json3[i]["key"].AsInt;

						int value       = json3[i]["value"].AsInt;



						ammoInventory[key]  = value;

					}

				}

			}



			if(userNode["equipedItems"] != null)

			{

				SimpleJSON.JSONNode json4 = SimpleJSON.JSONNode.Parse(userNode["equipedItems"].ToString());

				equipedItems = new Dictionary<int, int>();

				if(json4 != null)

				{

					for(int i = 0; i < json4.Count; i++)

					{

						int key                     = json4[i]["key"].AsInt;

						int value                   = json4[i]["value"].AsInt;



						equipedItems[key]       = value;

					}

				}

			}



			if(userNode["listBattleWaitInit"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["listBattleWaitInit"].ToString());

				listBattleWaitInit = new List<int>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						// Elements are appended in stored order. A non-numeric element becomes
						// whatever AsInt returns for it.
						listBattleWaitInit.Add(json6[i].AsInt);

					}

				}

			}



			if(userNode["dicMission"] != null)

			{

				SimpleJSON.JSONNode json7 = SimpleJSON.JSONNode.Parse(userNode["dicMission"].ToString());

				// Clears the existing dictionary in place instead of allocating a new one, unlike
				// the other collections. Any other reference to this dictionary sees the reloaded
				// entries.
				dicMission.Clear();

				if(json7 != null)

				{

					for(int i = 0; i < json7.Count; i++)

					{

						int key = json7[i]["key"].AsInt;

						MisssionInfo data = new MisssionInfo();

						data.battleInfoID    		 = json7[i]["MisssionInfo"]["battleInfoID"].AsInt;

						// Casting to byte keeps only the low 8 bits. A stored iconID of 300
						// becomes 44, and the same applies to idPosition.
						data.iconID    			     = (byte)json7[i]["MisssionInfo"]["iconID"].AsInt;

						data.idPosition      		 = (byte)json7[i]["MisssionInfo"]["idPosition"].AsInt;

						// Called only after battleInfoID, iconID and idPosition are all assigned.
						// It therefore sees the loaded values.
						data.RecheckID();

						// Keyed by idPosition rather than the stored "key". Two entries with the
						// same idPosition leave only the later one.
						dicMission[data.idPosition] = data;



					}

				}

			}



			if(userNode["sensitivity"] != null)

			{

				// Settings are read with the same typed accessors used to write them: AsFloat for
				// sensitivity and AsBool for the flags.
				sensitivity = userNode["sensitivity"].AsFloat;

			}



			if(userNode["isEnableSoundBG"] != null)

			{

				isEnableSoundBG = userNode["isEnableSoundBG"].AsBool;

			}



			if(userNode["isEnableSoundEffect"] != null)

			{

				isEnableSoundEffect = userNode["isEnableSoundEffect"].AsBool;

			}



			if(userNode["isAutoBuyAmmo"] != null)

			{

				isAutoBuyAmmo = userNode["isAutoBuyAmmo"].AsBool;

			}



			if(userNode["showDamageType"] != null)

			{

				showDamageType = userNode["showDamageType"].AsInt;

			}



			if(userNode["inventoryBoostItem"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventoryBoostItem"].ToString());

				inventoryBoostItem = new Dictionary<int, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						int value       = json2[i]["value"].AsInt;



						inventoryBoostItem[key]  = value;

					}

				}

			}



			if(userNode["dataEvent"] != null)

			{

				// Reads the string value of the node, so dataEvent becomes its text.
				dataEvent = userNode["dataEvent"];

			}



			if(userNode["eventItems"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["eventItems"].ToString());

				eventItems = new Dictionary<string, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						// The key is taken as the node's string value. Entries without a "key"
						// field yield whatever string SimpleJSON returns for a missing node.
						string key         = json2[i]["key"];

						int value       = json2[i]["value"].AsInt;



						eventItems[key]  = value;

					}

				}

			}



			if(userNode["listAchievedId"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["listAchievedId"].ToString());

				// Replaced even though this list has no initializer, so after a load that contains
				// the key it is non-null.
				listAchievedId = new List<int>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						listAchievedId.Add(json6[i].AsInt);

					}

				}

			}



			if(userNode["currAchievementData"] != null)

			{

				SimpleJSON.JSONNode json9 = SimpleJSON.JSONNode.Parse(userNode["currAchievementData"].ToString());

				currAchievementData = new Dictionary<AchievementType, int>();

				if(json9 != null)

				{

					for(int i = 0; i < json9.Count; i++)

					{

						// The int-to-enum cast does not check the value, so numbers with no
						// matching AchievementType member are still stored as keys.
						AchievementType key = (AchievementType)json9[i]["key"].AsInt;

						int value     	= json9[i]["value"].AsInt;



						currAchievementData[key]  = value;

					}

				}

			}



			if(userNode["levelQuestMission"] != null)

			{

				levelQuestMission = userNode["levelQuestMission"].AsInt;

			}



			if(userNode["currSkull"] != null)

			{

				currSkull = userNode["currSkull"].AsInt;

			}



			if(userNode["questMissionData"] != null)

			{

				SimpleJSON.JSONNode json10 = SimpleJSON.JSONNode.Parse(userNode["questMissionData"].ToString());

				questMissionData = new Dictionary<int, QuestData>();

				if(json10 != null)

				{

					for(int i = 0; i < json10.Count; i++)

					{

						int key 							= json10[i]["key"].AsInt;

						int questId      					= json10[i]["QuestData"]["questId"].AsInt;

						QuestType questType      				= (QuestType)json10[i]["QuestData"]["questType"].AsInt;

						int counterObjective      			= json10[i]["QuestData"]["counterObjective"].AsInt;

						int currCounter      				= json10[i]["QuestData"]["currCounter"].AsInt;

						int oldCounter      				= json10[i]["QuestData"]["oldCounter"].AsInt;

						int idObject      					= json10[i]["QuestData"]["idObject"].AsInt;

						int rewardPaymentMoney = json10[i]["QuestData"]["rewardPaymentMoney"].AsInt;

						bool rewarded = json10[i]["QuestData"]["rewarded"].AsBool;

						int oneTimeOffer = json10[i]["QuestData"]["oneTimeOffer"].AsInt;



						// The quest object is built through the factory with all nine loaded
						// values. Fields absent from an element arrive as AsInt's or AsBool's
						// result for a missing node.
						QuestData questData = QuestData.createQuestData(questId, questType, counterObjective, currCounter, oldCounter, idObject, rewardPaymentMoney, rewarded, oneTimeOffer);



						questMissionData[key]  = questData;

					}

				}

			}



			if(userNode["questReceivedStatus"] != null)

			{

				SimpleJSON.JSONNode json11 = SimpleJSON.JSONNode.Parse(userNode["questReceivedStatus"].ToString());

				// questReceivedStatus, questLoopCount and achievementLoopCount are each rebuilt
				// from scratch whenever their key is present.
				questReceivedStatus = new Dictionary<int, bool>();

				if(json11 != null)

				{

					for(int i = 0; i < json11.Count; i++)

					{

						int key 							   = json11[i]["key"].AsInt;

						bool value                         = json11[i]["value"].AsBool;



						questReceivedStatus[key]  = value;

					}

				}

			}



			if(userNode["questLoopCount"] != null)

			{

				SimpleJSON.JSONNode json12 = SimpleJSON.JSONNode.Parse(userNode["questLoopCount"].ToString());

				questLoopCount = new Dictionary<int, int>();

				if(json12 != null)

				{

					for(int i = 0; i < json12.Count; i++)

					{

						int key 							   = json12[i]["key"].AsInt;

						int value                         = json12[i]["value"].AsInt;



						questLoopCount[key]  = value;

					}

				}

			}



			if(userNode["achievementLoopCount"] != null)

			{

				SimpleJSON.JSONNode json14 = SimpleJSON.JSONNode.Parse(userNode["achievementLoopCount"].ToString());

				achievementLoopCount = new Dictionary<int, int>();

				if(json14 != null)

				{

					for(int i = 0; i < json14.Count; i++)

					{

						int key 							   = json14[i]["key"].AsInt;

						int value                         = json14[i]["value"].AsInt;



						achievementLoopCount[key]  = value;

					}

				}

			}



			if(userNode["tutorialStep"] != null)

			{

				tutorialStep = userNode["tutorialStep"].AsInt;

			}



			if(userNode["dayHaveBonusMission"] != null)

			{

				dayHaveBonusMission = userNode["dayHaveBonusMission"].AsInt;

			}



			if(userNode["idGunSale"] != null)

			{

				idGunSale = userNode["idGunSale"].AsInt;

			}



			if(userNode["timeSaleEnd"] != null)

			{

				// Like the other long timestamps, this goes through AsDouble and is truncated on
				// the cast back to long.
				timeSaleEnd = (long)userNode["timeSaleEnd"].AsDouble;

			}



			if(userNode["playBatleTime"] != null)

			{

				playBatleTime = userNode["playBatleTime"].AsInt;

			}



			if(userNode["playFreeSpinTime"] != null)

			{

				playFreeSpinTime = userNode["playFreeSpinTime"].AsInt;

			}



			if(userNode["isShowedStarterPack"] != null)

			{

				isShowedStarterPack = userNode["isShowedStarterPack"].AsBool;

			}



			if(userNode["isBoughtStarterPack"] != null)

			{

				isBoughtStarterPack = userNode["isBoughtStarterPack"].AsBool;

			}





			// Looks up the suffixed key "langUse2" written by ToJsonClass, not "langUse".
			if(userNode["langUse2"] != null)

			{

				langUse = userNode["langUse2"].AsInt;

			}



			if(userNode["countryCode2"] != null)

			{

				countryCode = userNode["countryCode2"];

			}

			// Set unconditionally, after the country code step, even when "countryCode2" was
			// absent from the node.
			DSystem.instance.isLoadedCountry = true;



			if(userNode["dayFirstGetGift"] != null)

			{

				dayFirstGetGift = userNode["dayFirstGetGift"].AsInt;

			}



			if(userNode["curGiftGot"] != null)

			{

				// Reads "curGiftGot" into countLastDayGift, matching the key ToJsonClass writes.
				countLastDayGift = userNode["curGiftGot"].AsInt;

			}



			if(userNode["isRate5OK"] != null)

			{

				isRate5OK = userNode["isRate5OK"].AsBool;

			}



			if(userNode["isReceiveGoldLiked"] != null)

			{

				isReceiveGoldLiked = userNode["isReceiveGoldLiked"].AsBool;

			}



			if(userNode["isFirstInvited"] != null)

			{

				isFirstInvited = userNode["isFirstInvited"].AsBool;

			}



			if(userNode["isReceiveGoldInvited"] != null)

			{

				isReceiveGoldInvited = userNode["isReceiveGoldInvited"].AsBool;

			}



			if(userNode["numPeopleInvited"] != null)

			{

				numPeopleInvited = userNode["numPeopleInvited"].AsInt;

			}



			if(userNode["dayGetFreeFB"] != null)

			{

				dayGetFreeFB = userNode["dayGetFreeFB"].AsInt;

			}



			if(userNode["usedGiftCode"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["usedGiftCode"].ToString());

				usedGiftCode = new List<string>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						// Each element's string value is added in order. The previous list is
						// discarded, not merged.
						usedGiftCode.Add(json6[i]);

					}

				}

			}



			if(userNode["dataPreviewZombie"] != null)

			{

				// dataPreviewZombie is loaded while its Temp counterpart is not.
				dataPreviewZombie = userNode["dataPreviewZombie"];

			}



			if(userNode["inventoryOverHeat"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventoryOverHeat"].ToString());

				inventoryOverHeat = new Dictionary<int, string>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						// The value is taken as a string, matching how ToJsonClass writes overheat
						// values.
						string value       = json2[i]["value"];



						inventoryOverHeat[key]  = value;

					}

				}

			}



			if(userNode["moneyGameRewardLimit"] != null)

			{

				// The last field loaded, mirroring the last one ToJsonClass writes.
				moneyGameRewardLimit = userNode["moneyGameRewardLimit"].AsInt;

			}

		}



		/// <summary>
		/// Static counterpart of ToThis that loads the node into userDT, which must be non-null,
		/// with the same present-key rules. It differs in three ways: payMoney is parsed with plain
		/// int.Parse, dicMission receives a new dictionary instead of being cleared, and
		/// DSystem.instance.isLoadedCountry is not set.
		/// </summary>
		public static void ToUserData(JSONNode userNode, UserData userDT)

		{

			// Logs the full node text, as ToThis does.
			Debug.Log("userNode " + userNode.ToString());



			if (userNode["udid"] != null)

			{

				userDT.udid = userNode["udid"];

			}



			if (userNode["fbid"] != null)

			{

				userDT.fbid = userNode["fbid"];

			}



			if (userNode["twid"] != null)

			{

				userDT.twid = userNode["twid"];

			}



			if (userNode["ggid"] != null)

			{

				userDT.ggid = userNode["ggid"];

			}



			if(userNode["userType"] != null)

			{

				userDT.userType = userNode["userType"].AsInt;

			}



			if(userNode["gameMoney"] != null)

			{

				// The same int.Parse rule applies: malformed or out-of-range text throws and
				// leaves the remaining fields unloaded.
				userDT.gameMoney = int.Parse(userNode["gameMoney"]);

			}

			// Applied even when the key is missing, so an existing negative balance on userDT is
			// also raised to 0.
			if(userDT.gameMoney < 0)

			{

				userDT.gameMoney = 0;

			}



			if(userNode["tapjoyMoney"] != null)

			{

				userDT.tapjoyMoney = userNode["tapjoyMoney"].AsInt;

			}



			if(userNode["payMoney"] != null)

			{

				// Uses plain int.Parse here, where ToThis goes through ProtectedInt.Parse.
				userDT.payMoney = int.Parse(userNode["payMoney"]);

			}



			if(userNode["level"] != null)

			{

				userDT.level = userNode["level"].AsInt;

			}



			if(userNode["xp"] != null)

			{

				userDT.XP = userNode["xp"].AsInt;

			}



			if(userNode["grenadesCount"] != null)

			{

				userDT.grenadesCount = userNode["grenadesCount"].AsInt;

			}



			if(userNode["aidKitCount"] != null)

			{

				userDT.aidKitCount = userNode["aidKitCount"].AsInt;

			}



			if(userNode["curLevelBossMission"] != null)

			{

				userDT.curLevelBossMission = userNode["curLevelBossMission"].AsInt;

			}



			if(userNode["curIndexMission"] != null)

			{

				userDT.curIndexMission = userNode["curIndexMission"].AsInt;

			}



			if(userNode["countBattleInit"] != null)

			{

				userDT.countBattleInit = userNode["countBattleInit"].AsInt;

			}



			if(userNode["lastTimeFreeSpin"] != null)

			{

				SimpleJSON.JSONNode jsonFreeSpin = SimpleJSON.JSONNode.Parse(userNode["lastTimeFreeSpin"].ToString());

				// The array length follows the stored array's Count, replacing userDT's existing
				// array.
				userDT.lastTimeFreeSpin = new long[jsonFreeSpin.Count];

				if(jsonFreeSpin != null)

				{

					for(int i = 0; i < jsonFreeSpin.Count; i++)

					{

						userDT.lastTimeFreeSpin[i]  = (long)jsonFreeSpin[i].AsDouble;

					}

				}

			}



			if(userNode["remainFreeSpinTime"] != null)

			{

				SimpleJSON.JSONNode jsonRemainFreeSpin = SimpleJSON.JSONNode.Parse(userNode["remainFreeSpinTime"].ToString());

				userDT.remainFreeSpinTime = new float[jsonRemainFreeSpin.Count];

				if(jsonRemainFreeSpin != null)

				{

					for(int i = 0; i < jsonRemainFreeSpin.Count; i++)

					{

						userDT.remainFreeSpinTime[i] = jsonRemainFreeSpin[i].AsFloat;

					}

				}

			}



			if(userNode["lastTimeOpenStarterPack"] != null)

			{

				userDT.lastTimeOpenStarterPack = (long)userNode["lastTimeOpenStarterPack"].AsDouble;

			}



			if(userNode["curArmor"] != null)

			{

				userDT.curArmor = userNode["curArmor"].AsInt;

			}



			if(userNode["armor"] != null)

			{

				SimpleJSON.JSONNode json1 = SimpleJSON.JSONNode.Parse(userNode["armor"].ToString());

				// A new dictionary replaces userDT.armor, so earlier references to the old
				// dictionary are not updated.
				userDT.armor = new Dictionary<int, InfoArmor>();

				if(json1 != null)

				{

					for(int i = 0; i < json1.Count; i++)

					{

						int key                         = json1[i]["key"].AsInt;

						InfoArmor data = new InfoArmor();

						data.level 						= json1[i]["InfoArmor"]["level"].AsInt;

						data.durability     				= json1[i]["InfoArmor"]["durability"].AsInt;

						userDT.armor[key]       					= data;

						

					}

				}

			}



			if(userNode["inventory"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventory"].ToString());

				userDT.inventory = new Dictionary<int, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						int value       = json2[i]["value"].AsInt;



						userDT.inventory[key]  = value;

					}

				}

			}



			if(userNode["unlockinventory"] != null)

			{

				SimpleJSON.JSONNode json15 = SimpleJSON.JSONNode.Parse(userNode["unlockinventory"].ToString());

				userDT.unlockinventory = new Dictionary<int, int>();

				if(json15 != null)

				{

					for(int i = 0; i < json15.Count; i++)

					{

						int key         = json15[i]["key"].AsInt;

						int value       = json15[i]["value"].AsInt;



						userDT.unlockinventory[key]  = value;

					}

				}

			}



			if(userNode["ammoInventory"] != null)

			{

				SimpleJSON.JSONNode json3 = SimpleJSON.JSONNode.Parse(userNode["ammoInventory"].ToString());

				userDT.ammoInventory = new Dictionary<int, int>();

				if(json3 != null)

				{

					for(int i = 0; i < json3.Count; i++)

					{

						int key         = json3[i]["key"].AsInt;

						int value       = json3[i]["value"].AsInt;



						userDT.ammoInventory[key]  = value;

					}

				}

			}



			if(userNode["equipedItems"] != null)

			{

				SimpleJSON.JSONNode json4 = SimpleJSON.JSONNode.Parse(userNode["equipedItems"].ToString());

				userDT.equipedItems = new Dictionary<int, int>();

				if(json4 != null)

				{

					for(int i = 0; i < json4.Count; i++)

					{

						int key                     = json4[i]["key"].AsInt;

						int value                   = json4[i]["value"].AsInt;



						userDT.equipedItems[key]       = value;

					}

				}

			}



			if(userNode["listBattleWaitInit"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["listBattleWaitInit"].ToString());

				userDT.listBattleWaitInit = new List<int>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						userDT.listBattleWaitInit.Add(json6[i].AsInt);

					}

				}

			}



			if(userNode["dicMission"] != null)

			{

				SimpleJSON.JSONNode json7 = SimpleJSON.JSONNode.Parse(userNode["dicMission"].ToString());

				// Allocates a new dictionary, unlike ToThis, which clears the existing one in
				// place. Holders of the old dictionary keep their previous entries.
				userDT.dicMission = new Dictionary<int, MisssionInfo>();

				if(json7 != null)

				{

					for(int i = 0; i < json7.Count; i++)

					{

						int key = json7[i]["key"].AsInt;

						MisssionInfo data = new MisssionInfo();

						data.battleInfoID    		 = json7[i]["MisssionInfo"]["battleInfoID"].AsInt;

						// The byte casts wrap the same way as in ToThis: 300 becomes 44.
						data.iconID    			     = (byte)json7[i]["MisssionInfo"]["iconID"].AsInt;

						data.idPosition      		 = (byte)json7[i]["MisssionInfo"]["idPosition"].AsInt;

						data.RecheckID();

						// Keyed by idPosition after RecheckID has run, as in ToThis.
						userDT.dicMission[data.idPosition] = data;



					}

				}

			}



			if(userNode["sensitivity"] != null)

			{

				userDT.sensitivity = userNode["sensitivity"].AsFloat;

			}



			if(userNode["isEnableSoundBG"] != null)

			{

				userDT.isEnableSoundBG = userNode["isEnableSoundBG"].AsBool;

			}



			if(userNode["isEnableSoundEffect"] != null)

			{

				userDT.isEnableSoundEffect = userNode["isEnableSoundEffect"].AsBool;

			}



			if(userNode["isAutoBuyAmmo"] != null)

			{

				userDT.isAutoBuyAmmo = userNode["isAutoBuyAmmo"].AsBool;

			}



			if(userNode["showDamageType"] != null)

			{

				userDT.showDamageType = userNode["showDamageType"].AsInt;

			}



			if(userNode["inventoryBoostItem"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventoryBoostItem"].ToString());

				userDT.inventoryBoostItem = new Dictionary<int, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						int value       = json2[i]["value"].AsInt;



						userDT.inventoryBoostItem[key]  = value;

					}

				}

			}



			if(userNode["dataEvent"] != null)

			{

				userDT.dataEvent = userNode["dataEvent"];

			}



			if(userNode["eventItems"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["eventItems"].ToString());

				userDT.eventItems = new Dictionary<string, int>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						string key         = json2[i]["key"];

						int value       = json2[i]["value"].AsInt;



						userDT.eventItems[key]  = value;

					}

				}

			}



			if(userNode["listAchievedId"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["listAchievedId"].ToString());

				userDT.listAchievedId = new List<int>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						userDT.listAchievedId.Add(json6[i].AsInt);

					}

				}

			}



			if(userNode["currAchievementData"] != null)

			{

				SimpleJSON.JSONNode json9 = SimpleJSON.JSONNode.Parse(userNode["currAchievementData"].ToString());

				userDT.currAchievementData = new Dictionary<AchievementType, int>();

				if(json9 != null)

				{

					for(int i = 0; i < json9.Count; i++)

					{

						// The enum is cast without range checking, as in ToThis.
						AchievementType key = (AchievementType)json9[i]["key"].AsInt;

						int value     	= json9[i]["value"].AsInt;



						userDT.currAchievementData[key]  = value;

					}

				}

			}



			if(userNode["levelQuestMission"] != null)

			{

				userDT.levelQuestMission = userNode["levelQuestMission"].AsInt;

			}



			if(userNode["currSkull"] != null)

			{

				userDT.currSkull = userNode["currSkull"].AsInt;

			}



			if(userNode["questMissionData"] != null)

			{

				SimpleJSON.JSONNode json10 = SimpleJSON.JSONNode.Parse(userNode["questMissionData"].ToString());

				userDT.questMissionData = new Dictionary<int, QuestData>();

				if(json10 != null)

				{

					for(int i = 0; i < json10.Count; i++)

					{

						int key 							= json10[i]["key"].AsInt;

						int questId      					= json10[i]["QuestData"]["questId"].AsInt;

						QuestType questType      				= (QuestType)json10[i]["QuestData"]["questType"].AsInt;

						int counterObjective      			= json10[i]["QuestData"]["counterObjective"].AsInt;

						int currCounter      				= json10[i]["QuestData"]["currCounter"].AsInt;

						int oldCounter      				= json10[i]["QuestData"]["oldCounter"].AsInt;

						int idObject      					= json10[i]["QuestData"]["idObject"].AsInt;

						int rewardPaymentMoney = json10[i]["QuestData"]["rewardPaymentMoney"].AsInt;

						bool rewarded = json10[i]["QuestData"]["rewarded"].AsBool;

						int oneTimeOffer = json10[i]["QuestData"]["oneTimeOffer"].AsInt;

						// Quests are rebuilt through QuestData.createQuestData with the nine
						// loaded values.
						QuestData questData = QuestData.createQuestData(questId, questType, counterObjective, currCounter, oldCounter, idObject, rewardPaymentMoney, rewarded, oneTimeOffer);



						userDT.questMissionData[key]  = questData;

					}

				}

			}



			if(userNode["questReceivedStatus"] != null)

			{

				SimpleJSON.JSONNode json11 = SimpleJSON.JSONNode.Parse(userNode["questReceivedStatus"].ToString());

				userDT.questReceivedStatus = new Dictionary<int, bool>();

				if(json11 != null)

				{

					for(int i = 0; i < json11.Count; i++)

					{

						int key 							   = json11[i]["key"].AsInt;

						bool value                         = json11[i]["value"].AsBool;



						userDT.questReceivedStatus[key]  = value;

					}

				}

			}



			if(userNode["questLoopCount"] != null)

			{

				SimpleJSON.JSONNode json12 = SimpleJSON.JSONNode.Parse(userNode["questLoopCount"].ToString());

				userDT.questLoopCount = new Dictionary<int, int>();

				if(json12 != null)

				{

					for(int i = 0; i < json12.Count; i++)

					{

						int key 							   = json12[i]["key"].AsInt;

						int value                         = json12[i]["value"].AsInt;



						userDT.questLoopCount[key]  = value;

					}

				}

			}



			if(userNode["achievementLoopCount"] != null)

			{

				SimpleJSON.JSONNode json14 = SimpleJSON.JSONNode.Parse(userNode["achievementLoopCount"].ToString());

				userDT.achievementLoopCount = new Dictionary<int, int>();

				if(json14 != null)

				{

					for(int i = 0; i < json14.Count; i++)

					{

						int key 							   = json14[i]["key"].AsInt;

						int value                         = json14[i]["value"].AsInt;



						userDT.achievementLoopCount[key]  = value;

					}

				}

			}



			if(userNode["tutorialStep"] != null)

			{

				userDT.tutorialStep = userNode["tutorialStep"].AsInt;

			}



			if(userNode["dayHaveBonusMission"] != null)

			{

				userDT.dayHaveBonusMission = userNode["dayHaveBonusMission"].AsInt;

			}



			if(userNode["idGunSale"] != null)

			{

				userDT.idGunSale = userNode["idGunSale"].AsInt;

			}



			if(userNode["timeSaleEnd"] != null)

			{

				userDT.timeSaleEnd = (long)userNode["timeSaleEnd"].AsDouble;

			}



			if(userNode["playBatleTime"] != null)

			{

				userDT.playBatleTime = userNode["playBatleTime"].AsInt;

			}



			if(userNode["playFreeSpinTime"] != null)

			{

				userDT.playFreeSpinTime = userNode["playFreeSpinTime"].AsInt;

			}



			if(userNode["isShowedStarterPack"] != null)

			{

				userDT.isShowedStarterPack = userNode["isShowedStarterPack"].AsBool;

			}



			if(userNode["isBoughtStarterPack"] != null)

			{

				userDT.isBoughtStarterPack = userNode["isBoughtStarterPack"].AsBool;

			}





			if(userNode["langUse2"] != null)

			{

				userDT.langUse = userNode["langUse2"].AsInt;

			}



			// Reads "countryCode2" like ToThis, but no DSystem flag follows this step.
			if(userNode["countryCode2"] != null)

			{

				userDT.countryCode = userNode["countryCode2"];

			}



			if(userNode["dayFirstGetGift"] != null)

			{

				userDT.dayFirstGetGift = userNode["dayFirstGetGift"].AsInt;

			}



			if(userNode["curGiftGot"] != null)

			{

				userDT.countLastDayGift = userNode["curGiftGot"].AsInt;

			}



			if(userNode["isRate5OK"] != null)

			{

				userDT.isRate5OK = userNode["isRate5OK"].AsBool;

			}



			if(userNode["isReceiveGoldLiked"] != null)

			{

				userDT.isReceiveGoldLiked = userNode["isReceiveGoldLiked"].AsBool;

			}



			if(userNode["isFirstInvited"] != null)

			{

				userDT.isFirstInvited = userNode["isFirstInvited"].AsBool;

			}



			if(userNode["isReceiveGoldInvited"] != null)

			{

				userDT.isReceiveGoldInvited = userNode["isReceiveGoldInvited"].AsBool;

			}



			if(userNode["numPeopleInvited"] != null)

			{

				userDT.numPeopleInvited = userNode["numPeopleInvited"].AsInt;

			}



			if(userNode["dayGetFreeFB"] != null)

			{

				userDT.dayGetFreeFB = userNode["dayGetFreeFB"].AsInt;

			}



			if(userNode["usedGiftCode"] != null)

			{

				SimpleJSON.JSONNode json6 = SimpleJSON.JSONNode.Parse(userNode["usedGiftCode"].ToString());

				userDT.usedGiftCode = new List<string>();

				if(json6 != null)

				{

					for(int i = 0; i < json6.Count; i++)

					{

						// Gift codes are appended in stored order into a new list.
						userDT.usedGiftCode.Add(json6[i]);

					}

				}

			}



			if(userNode["dataPreviewZombie"] != null)

			{

				userDT.dataPreviewZombie = userNode["dataPreviewZombie"];

			}



			if(userNode["inventoryOverHeat"] != null)

			{

				SimpleJSON.JSONNode json2 = SimpleJSON.JSONNode.Parse(userNode["inventoryOverHeat"].ToString());

				userDT.inventoryOverHeat = new Dictionary<int, string>();

				if(json2 != null)

				{

					for(int i = 0; i < json2.Count; i++)

					{

						int key         = json2[i]["key"].AsInt;

						string value       = json2[i]["value"];



						// Overheat values are kept as strings.
						userDT.inventoryOverHeat[key]  = value;

					}

				}

			}



			if(userNode["moneyGameRewardLimit"] != null)

			{

				// The last field this static loader reads, mirroring the last one ToJsonClass
				// writes.
				userDT.moneyGameRewardLimit = userNode["moneyGameRewardLimit"].AsInt;

			}

		}

    }

}
