/*
 * Checks how UserData loads from SimpleJSON nodes, through the instance ToThis and the static
 * ToUserData, and how it saves through ToJsonClass. Most tests feed both loaders the same input
 * and expect the same fields. A DSystem from Scene is built first, and ToThis, unlike ToUserData,
 * sets its isLoadedCountry. The sample profile is read from profile.json in the working directory.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using DataNetworkTransfer;
using Xunit;

public class UserDataTests
{
	static JSONNode Profile()
	{
		return JSONNode.Parse(File.ReadAllText("profile.json"));
	}

	// What ToJsonClass needs set before it saves.
	static UserData Fresh()
	{
		UserData user = new UserData();
		user.remainFreeSpinTime = new float[0];
		user.listAchievedId = new List<int>();
		user.currAchievementData = new Dictionary<AchievementType, int>();
		user.questMissionData = new Dictionary<int, QuestData>();
		return user;
	}

	static void AssertProfileLoaded(UserData user)
	{
		Assert.Equal("device-7f3a", user.udid);
		Assert.Equal(0, user.gameMoney);
		Assert.Equal(120, user.payMoney);
		Assert.Equal(new long[] { 1700000000000, 1700000360000, 1700000720000 }, user.lastTimeFreeSpin);
		Assert.Equal(80, user.armor[1].durability);
		Assert.Equal(3, user.armor[1].level);
		Assert.Equal(2, user.inventory[10]);
		Assert.Equal(9, user.dicMission[3].battleInfoID);
		Assert.Equal(20, user.questMissionData[7].counterObjective);
		Assert.Equal(QuestType.Collect, user.questMissionData[7].questType);
		Assert.Equal(new List<string> { "WELCOME", "SPRING" }, user.usedGiftCode);
		Assert.Equal(1, user.tutorialStep);
		Assert.Equal(1.0f, user.sensitivity);
	}

	[Fact]
	public void ToThisLoadsAProfileThatSavesAndLoadsAgainTheSame()
	{
		DSystem system = Scene.DSystem();
		UserData user = new UserData();

		user.ToThis(Profile());
		Assert.True(system.isLoadedCountry);
		AssertProfileLoaded(user);

		// Saving, reloading and saving again must give identical text, so every key ToJsonClass
		// writes has to be read back by ToThis.
		string saved = user.ToJsonClass().ToString();
		UserData again = new UserData();
		again.ToThis(JSONNode.Parse(saved));
		Assert.Equal(saved, again.ToJsonClass().ToString());
	}

	[Fact]
	public void ToUserDataFillsTheGivenProfile()
	{
		DSystem system = Scene.DSystem();
		UserData user = new UserData();

		UserData.ToUserData(Profile(), user);
		Assert.False(system.isLoadedCountry);
		AssertProfileLoaded(user);
		// The quest data written back must match the profile's quest section text exactly.
		Assert.Equal(Profile()["questMissionData"].ToString(), user.ToJsonClass()["questMissionData"].ToString());
	}

	[Fact]
	public void AMissingKeyKeepsTheFieldsValue()
	{
		Scene.DSystem();
		UserData user = Fresh();
		user.level = 9;
		user.udid = "kept";

		// Only xp is present, so level and udid keep the values set above, and the later
		// ToUserData call's 5 is the one that remains.
		user.ToThis(JSONNode.Parse("{\"xp\": 4}"));
		UserData.ToUserData(JSONNode.Parse("{\"xp\": 5}"), user);
		Assert.Equal(9, user.level);
		Assert.Equal("kept", user.udid);
		Assert.Equal(5, user.XP);
		Assert.Empty(user.remainFreeSpinTime);
	}

	[Fact]
	public void NegativeGameMoneyBecomesZeroEvenWhenTheKeyIsMissing()
	{
		Scene.DSystem();
		UserData user = Fresh();
		user.gameMoney = -7;
		// gameMoney is raised to 0 even though the key is absent, and a string "-3" also ends at
		// 0.
		user.ToThis(JSONNode.Parse("{}"));
		Assert.Equal(0, user.gameMoney);

		user.gameMoney = -7;
		UserData.ToUserData(JSONNode.Parse("{}"), user);
		Assert.Equal(0, user.gameMoney);

		UserData.ToUserData(JSONNode.Parse("{\"gameMoney\": \"-3\"}"), user);
		Assert.Equal(0, user.gameMoney);
	}

	[Fact]
	public void MissionsAreRecheckedAndKeyedByIdPosition()
	{
		Scene.DSystem();
		// Entries are keyed by idPosition rather than by key. The third entry replaces the first
		// at position 4, and the negative battleInfoID -3 is stored as 0.
		string missions = "{\"dicMission\": [" +
			"{\"key\": 0, \"MisssionInfo\": {\"battleInfoID\": 2, \"iconID\": 1, \"idPosition\": 4}}," +
			"{\"key\": 1, \"MisssionInfo\": {\"battleInfoID\": -3, \"iconID\": 1, \"idPosition\": 6}}," +
			"{\"key\": 2, \"MisssionInfo\": {\"battleInfoID\": 8, \"iconID\": 1, \"idPosition\": 4}}]}";
		UserData loaded = Fresh();
		UserData given = Fresh();

		loaded.ToThis(JSONNode.Parse(missions));
		UserData.ToUserData(JSONNode.Parse(missions), given);
		foreach (UserData user in new UserData[] { loaded, given })
		{
			Assert.Equal(new int[] { 4, 6 }, new List<int>(user.dicMission.Keys).ToArray());
			Assert.Equal(8, user.dicMission[4].battleInfoID);
			Assert.Equal(0, user.dicMission[6].battleInfoID);
		}
	}

	[Fact]
	public void RenamedKeysRoundTrip()
	{
		Scene.DSystem();
		UserData user = Fresh();
		user.langUse = 3;
		user.countryCode = "FR";
		user.countLastDayGift = 4;

		JSONClass saved = user.ToJsonClass();
		// langUse is written under langUse2 with no langUse key, yet both loaders still read it
		// back into langUse.
		Assert.Equal(3, saved["langUse2"].AsInt);
		Assert.True(saved["langUse"] == null);
		UserData loaded = new UserData();
		loaded.ToThis(JSONNode.Parse(saved.ToString()));
		UserData given = new UserData();
		UserData.ToUserData(JSONNode.Parse(saved.ToString()), given);
		foreach (UserData back in new UserData[] { loaded, given })
		{
			Assert.Equal(3, back.langUse);
			Assert.Equal("FR", back.countryCode);
			Assert.Equal(4, back.countLastDayGift);
		}
	}
}
