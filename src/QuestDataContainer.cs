using UnityEngine;

public enum E_QuestType
{
    Ticket_Minus,
}

//퀘스트마다 횟수 (저장)
public static class QuestDataContainer
{
    public static void AddQuestCount(E_QuestType _e_QuestType)
    {
        PlayerPrefs.SetInt("Quest_" + _e_QuestType, PlayerPrefs.GetInt("Quest_" + _e_QuestType, 0) + 1);
    }
}
