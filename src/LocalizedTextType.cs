/*
 * Each member keys one text; LocalizedText entries pair a member with its string, and buttons and
 * dialogues look up their captions, tooltips and questions by member.
 */
namespace DataBaseLib
{
	/// <summary>
	/// Keys of the texts in DataBase.json.
	/// </summary>
	public enum LocalizedTextType
	{
		DialogueOkTooltip,
		DialogueCancelTooltip,
		Easy,
		Normal,
		Expert,
		DifficultyOkTooltip,
		DifficultyWindowHeader,
		EasyDescription,
		NormalDescription,
		ExpertDescription,
		Book,
		Store,
		CloseExitButtonTooltip,
		Puzzle11_mameplayu_mirror_,
		Puzzle2_vybratiIRaspolojitM,
		MainLevelsComplete,
		LockedLevelMessage,
		LockedBonus1Message,
		LockedBonus2Message,
		LockedCommonMessage,
		PaywallServiceNotAvailable,
		PreviousLevel,
		NextLevel,
		LevelBoxTooltip,
		Play,
		Crystal,
		Exit,
		Sound,
		ExitQuestion
	}
}
