/*
 * Speaks the name of the country selected on the main camera's MenuCameraMove through an Android
 * text-to-speech plugin class loaded from one fixed package, or a prompt to select a country when
 * none is selected. Speak has no exception handling, so a failing Java call propagates to its
 * caller.
 */
using UnityEngine;
using TTS;
using UnityEngine.UI;

public class TTSPlugin : MonoBehaviour
{
	public AndroidJavaObject telvarenTTSPlugin = null; 
	
	public AndroidJavaObject activityContext = null;
	
	void Start ()
	{
		
	}
	
	public void Speak()
	{
		// The current activity is looked up again on each Speak call.
		using(AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){

			activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}

		if(null == activityContext && Debug.isDebugBuild){
			Debug.Log("########################################### Activity Not Instantiated ######################################");
		}
		using(AndroidJavaClass JavaPlugin = new AndroidJavaClass("com.telvaren.edu.kidsworld.CynovelTTSPlugin"))
		{
			if(JavaPlugin != null)
				
			{
				telvarenTTSPlugin = JavaPlugin.CallStatic<AndroidJavaObject>("Instance",activityContext);
				telvarenTTSPlugin.Call("setContext",activityContext);
				
				// A missing MenuCameraMove on the main camera throws here.
				if(Camera.main.GetComponent<MenuCameraMove>().selectedCountry != null){
					string speakText = getVoiceText(Camera.main.GetComponent<MenuCameraMove>().selectedCountry);
					telvarenTTSPlugin.Call("TTSpeak",speakText,activityContext);
				}else{
					telvarenTTSPlugin.Call("TTSpeak","Please select country",activityContext);
				}
			}
			else
			{
				if(Debug.isDebugBuild)
					Debug.Log("########################################### PLUGIN CLASS NOT INSTATIATED ######################################");
			}
		}
	}	
	
	/// <summary>
	/// Returns the country name as it stands.
	/// </summary>
	public string getVoiceText(Country country){
		
		string voiceText = country.countryName;
		return voiceText;
	}

}
