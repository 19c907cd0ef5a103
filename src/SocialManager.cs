/*
 * Submits scores and achievements to Play Games by enum member name, and passes cloud-snapshot
 * outcomes on to Game_Option by message name. The four snapshot handlers are subscribed only while
 * the component is enabled, so outcomes raised while it is disabled are not forwarded.
 */
using UnityEngine;
using Prime31;

namespace Kono_Rank
{
	// Scores and achievements to Play Games; the cloud save/load answers go on to Game_Option.
	public class SocialManager : MonoBehaviour
	{
		public static SocialManager instance;

		void Awake()
		{
			instance = this;
		}

		void OnEnable()
		{
			PlayGameServices.saveSnapshotSucceededEvent += SaveEnd;
			PlayGameServices.saveSnapshotFailedEvent += SaveError;
			PlayGameServices.loadSnapshotSucceededEvent += LoadEnd;
			PlayGameServices.loadSnapshotFailedEvent += LoadError;
		}

		void OnDisable()
		{
			PlayGameServices.saveSnapshotSucceededEvent -= SaveEnd;
			PlayGameServices.saveSnapshotFailedEvent -= SaveError;
			PlayGameServices.loadSnapshotSucceededEvent -= LoadEnd;
			PlayGameServices.loadSnapshotFailedEvent -= LoadError;
		}

		public void RankEnd(int board_, int score_)
		{
			// The board number is cast to DataRankingBoard.leaderboard, and the member's name is
			// sent as the leaderboard id; a number with no member becomes its digits.
			PlayGameServices.submitScore(((DataRankingBoard.leaderboard)board_).ToString(), score_);
		}

		public void AchieveEnd(int id_)
		{
			PlayGameServices.unlockAchievement(((DataAchievement.achieve)id_).ToString());
		}

		void SaveEnd()
		{
			Game_Option.instance.gameObject.SendMessage("saveend");
		}

		void SaveError(string error_)
		{
			Debug.Log("Cloud save failed: " + error_);
			Game_Option.instance.gameObject.SendMessage("save_error");
		}

		void LoadEnd(string data_)
		{
			// Null or empty data goes to loadend_error, and any other data goes to loadend as its
			// argument.
			if (string.IsNullOrEmpty(data_)) Game_Option.instance.gameObject.SendMessage("loadend_error");
			else Game_Option.instance.gameObject.SendMessage("loadend", data_);
		}

		void LoadError(string error_)
		{
			Debug.Log("Cloud load failed: " + error_);
			Game_Option.instance.gameObject.SendMessage("loadend_error_2");
		}
	}
}
