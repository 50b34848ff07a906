/*
 * Static wrappers over PlayerPrefs that give each saved setting or record a fixed key, so callers
 * never repeat key strings. Reading a number key that was never written returns PlayerPrefs'
 * default of zero.
 */
using UnityEngine;

public class DataHandler {

	public static void SetInitialValues(){
		
		// Coins are added rather than set, so each call grants 1000 on top of the existing
		// balance.
		UpdateCoinsValue(1000);
		SetIsAdsRemoved(0);
		SetMaxAttainedSpeed(100);
	}
	
	public static void SetSoundStatus(string Status){

		PlayerPrefs.SetString("SoundStatus",Status);
	}
	
	public static string GetSoundStatus(){

		return PlayerPrefs.GetString("SoundStatus");		

	}
	
	public static void SetOverallHighScore(int HighScore){
	
		PlayerPrefs.SetInt("OverallHighScore",HighScore);
		
	}
	
	public static int GetOverallHighScore(){
	
		return PlayerPrefs.GetInt("OverallHighScore");
		
	}
	
	public static void SetIsAdsRemoved(int flag){
	
		PlayerPrefs.SetInt("IsAdsRemoved",flag);
	
	}
	
	public static int GetIsAdsRemoved(){
	
		return PlayerPrefs.GetInt("IsAdsRemoved");

	}

	public static int GetCoinsValue(){
	
		return PlayerPrefs.GetInt("Coins");
		
	}
	
	public static void UpdateCoinsValue(int Value){
	
		// Reads the stored total and writes back the sum, so a negative Value deducts: -50 on a
		// balance of 120 stores 70.
		PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")+ Value));
	
	}

	public static void SetMaxAttainedSpeed(int Value){
	
		PlayerPrefs.SetInt("MaxAttainedSpeed",Value);
	
	}

	/// <summary>
	/// Reads the key that SetMaxAttainedSpeed writes.
	/// </summary>
	public static int GetMaxSpeed(){
	
		return PlayerPrefs.GetInt("MaxAttainedSpeed");

	}
	
	public static void SetDistanceCrossed(int Value){
	
		// The value is stored without comparison, so the caller decides whether it is a new
		// maximum.
		PlayerPrefs.SetInt("MaxDistance",Value);
	
	}

	public static int GetMaxDistanceCrossed(){
	
		return PlayerPrefs.GetInt("MaxDistance");
	
	}

	
	public static void SetSensitivity(float Value){
	
		PlayerPrefs.SetFloat("Sensitivity",Value);
	
	}
	
	public static float GetSensitivity(){
	
		return PlayerPrefs.GetFloat("Sensitivity");
	
	}

	public static void SetIsAchievementAchieved(int AchievementNo, int Value){
	
		// Each achievement gets its own key made by appending its number, so number 3 is stored as
		// Achievement3.
		PlayerPrefs.SetInt("Achievement" + AchievementNo, Value);
	
	}

	public static int GetIsAchievementAchieved(int AchievementNo){
	
		return PlayerPrefs.GetInt("Achievement" + AchievementNo);
	
	}

	public static void SetAllAchievementAchieved(int Value){

		PlayerPrefs.SetInt("AllAchievement", Value);

	}
	
	public static int GetAllAchievementAchieved(){
		
		return PlayerPrefs.GetInt("AllAchievement");
		
	}
}
