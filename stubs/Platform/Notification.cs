// Stand-in for the native platform bridge's Notification enum, written for this project.
public enum Notification { Energy, DailyReward, HintLogin }
