/*
 * Speaks whatever text the caller passes, through an Android text-to-speech plugin class. Each
 * call reads the current activity, picks the lite or full package from BoardManager.LITE, gets the
 * plugin instance, sets its context and speaks.
 */
using UnityEngine;
using TTS;
using UnityEngine.UI;

public class TelvarenTTSPlugin : MonoBehaviour
{
	public AndroidJavaObject telvarenTTSPlugin = null; 
	
	public AndroidJavaObject activityContext = null;

	void Start ()
	{
		
	}
	

	/// <summary>
	/// The text is passed on unchanged, with no country or coin checks.
	/// </summary>
	public void Speak(string voiceText)
	{
		try{
			using(AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				
				activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			if(null == activityContext && Debug.isDebugBuild){
				Debug.Log("########################################### Activity Not Instantiated ######################################");
			}
			
			string package = string.Empty;
			// The plugin class is loaded from the lite or full package, so CynovelTTSPlugin must
			// exist under the package of the build being shipped.
			if(BoardManager.LITE){
				
				package = BoardManager.liteVersionPackage;
			}else{
				package = BoardManager.fullVersionPackage;
			}
			
			using(AndroidJavaClass JavaPlugin = new AndroidJavaClass(package+".CynovelTTSPlugin"))
			{
				if(JavaPlugin != null)
					
				{
					// The plugin is asked for its instance and given the context on every call, so
					// the activity it holds is refreshed each time.
					telvarenTTSPlugin = JavaPlugin.CallStatic<AndroidJavaObject>("Instance",activityContext);
					telvarenTTSPlugin.Call("setContext",activityContext);
					

					
					telvarenTTSPlugin.Call("TTSpeak",voiceText,activityContext);
				}
				else
				{
					if(Debug.isDebugBuild)
						Debug.Log("########################################### PLUGIN CLASS NOT INSTATIATED ######################################");
				}
			}
		}catch(System.Exception e){
			if(Debug.isDebugBuild)
				Debug.Log(e.Message);
		}
	}
	
	
	public static string _speakTTS(string pText){
		
		return string.Empty;
	}
	
}
