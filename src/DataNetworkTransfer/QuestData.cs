/*
 * Plain data for quests: QuestType and AchievementType name the kinds of quest and achievement,
 * and QuestData holds one quest's goal, progress and reward. createQuestData copies each argument
 * into the field of the same name, with no checks, and returns the new instance.
 */
namespace DataNetworkTransfer
{
	public enum QuestType { Kill, Collect, Survive }

	public enum AchievementType { Kills, Missions, Money }

	/// <summary>
	/// A quest's goal, its progress and its reward.
	/// </summary>
	public class QuestData
	{
		public int questId;
		public QuestType questType;
		public int counterObjective;
		public int currCounter;
		public int oldCounter;
		public int idObject;
		public int rewardPaymentMoney;
		public bool rewarded;
		public int oneTimeOffer;

		public static QuestData createQuestData(int questId, QuestType questType, int counterObjective, int currCounter, int oldCounter, int idObject, int rewardPaymentMoney, bool rewarded, int oneTimeOffer)
		{
			QuestData data = new QuestData();
			data.questId = questId;
			data.questType = questType;
			data.counterObjective = counterObjective;
			data.currCounter = currCounter;
			data.oldCounter = oldCounter;
			data.idObject = idObject;
			data.rewardPaymentMoney = rewardPaymentMoney;
			data.rewarded = rewarded;
			data.oneTimeOffer = oneTimeOffer;
			return data;
		}
	}
}
