/*
 * Speaks the label text of this object's third child through an Android text-to-speech plugin
 * class. Start caches the BoardManager instance that getVoiceText needs for its coin check, so
 * Speak relies on Start having run first. Speak reads the current activity, loads the plugin class
 * from the lite or full package chosen by BoardManager.LITE, gets its instance, gives it the
 * activity as context and speaks either the text or a prompt to select a country. Exceptions
 * inside that sequence are caught and logged only in debug builds.
 */
using UnityEngine;
using TTS;
using UnityEngine.UI;

public class TTSAttribPlugin : MonoBehaviour
{
	public AndroidJavaObject telvarenTTSPlugin = null; 
	
	public AndroidJavaObject activityContext = null;
	
	BoardManager boardManager;
	public void Start ()
	{
		boardManager = BoardManager.Instance();
	}
	
	public void Speak()
	{
		// This runs outside the try block, so an object with fewer than three children makes
		// GetChild throw to the caller. It also runs before the country check, so the coin check
		// happens even when the prompt is spoken instead.
		string voiceText = getVoiceText(gameObject);
		
		if(Debug.isDebugBuild)
			Debug.Log(voiceText);
		
		try{
			// Disposing the class wrapper leaves the activity object kept in activityContext.
			using(AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				
				activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			// A null activity is only logged; the plugin calls still go ahead with it.
			if(null == activityContext && Debug.isDebugBuild){
				Debug.Log("########################################### Activity Not Instantiated ######################################");
			}
			
			string package = string.Empty;
			if(BoardManager.LITE){
				
				package = BoardManager.liteVersionPackage;
			}else{
				package = BoardManager.fullVersionPackage;
			}
			using(AndroidJavaClass JavaPlugin = new AndroidJavaClass(package+".CynovelTTSPlugin"))
			{
				if(JavaPlugin != null)
					
				{
					telvarenTTSPlugin = JavaPlugin.CallStatic<AndroidJavaObject>("Instance",activityContext);
					telvarenTTSPlugin.Call("setContext",activityContext);
					
					// The main camera must carry MenuCameraMove; otherwise this throws and the
					// catch below logs it.
					if(Camera.main.GetComponent<MenuCameraMove>().selectedCountry != null)
						telvarenTTSPlugin.Call("TTSpeak",voiceText,activityContext);
					else
						telvarenTTSPlugin.Call("TTSpeak","Please select country",activityContext);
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
	
	/// <summary>
	/// Reads the Text on child index 2, so that child must carry a Text component. An empty label
	/// becomes "No Data". Any other label is replaced by a coins warning when the player cannot
	/// afford COUNTRY_ATTRIB_CLICK_COST; when they can, checkAvailableCoins takes it.
	/// </summary>
	public string getVoiceText(GameObject gameObject){
		string voiceText = string.Empty;
		if(gameObject.transform.GetChild(2) != null){
			voiceText = gameObject.transform.GetChild(2).GetComponent<Text>().text;
			if(voiceText.Length == 0)
				voiceText = "No Data";
			else{
				if("No Data" != voiceText && !boardManager.checkAvailableCoins(BoardManager.COUNTRY_ATTRIB_CLICK_COST)){
					voiceText = "Insufficient coins! please get more coins to proceed further!!!";
				}
			}
		}
		return voiceText;
	}
	
	/// <summary>
	/// Reads the same child label as getVoiceText but only logs it, with no coin check and no
	/// speech.
	/// </summary>
	public void OnMouseUp(){
		
		string voiceText = gameObject.transform.GetChild(2).GetComponent<Text>().text;
		
		if(Debug.isDebugBuild)
			Debug.Log(voiceText);
	}
}
