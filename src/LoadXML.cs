/*
 * At startup downloads the XML at url in a coroutine and, on success, copies the text of named
 * child elements under AdsData/AdID_Android and AdsData/AdSettings into PlayerPrefs string keys,
 * logging each one. If several nodes match a path, the last node's values overwrite earlier ones.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXML : MonoBehaviour {
	/// <summary>
	/// Address of the XML file; being public, Unity serializes it, so a value set in the Inspector
	/// replaces this default.
	/// </summary>
	public string url = "https://ads-config.example/AdsData.xml";
	
	// Use this for initialization
	IEnumerator Start () {
		WWW www = new WWW(url);
				yield return www;
				// Only a download with no error is parsed; on error the stored PlayerPrefs values
				// stay as they were.
				if (www.error == null) {
			    Debug.Log ("Loaded following XML " + www.data);
		
			    var xmlDoc = new XmlDocument();
			    // A null resolver keeps the parser from fetching external resources the document
			    // refers to.
			    xmlDoc.XmlResolver = null;
			    xmlDoc.LoadXml(www.data);
		
			    // Paths start at the document, so the root element must be AdsData; no match
			    // yields an empty list and stores nothing.
			    ProcessIDS (xmlDoc.SelectNodes ("AdsData/AdID_Android"));
 				ProcessAdsSettings (xmlDoc.SelectNodes ("AdsData/AdSettings"));
				
			}
			else 
			{
			    Debug.Log ("ERROR: " + www.error);
			}

	}
	void ProcessIDS (XmlNodeList nodes)
	{
		foreach (XmlNode node in nodes) 
		{ 
		
			// If a child element is missing, SelectSingleNode returns null and InnerText throws,
			// so the remaining keys and ProcessAdsSettings are skipped.
			Debug.Log ("AdmobBannerID = " + node.SelectSingleNode ("AdmobBanner").InnerText);
			PlayerPrefs.SetString("AdmobBannerID", node.SelectSingleNode ("AdmobBanner").InnerText);
			Debug.Log ("Admob InterStetials = " + node.SelectSingleNode ("AdmobInterstitials").InnerText);
			PlayerPrefs.SetString("AdmobInterstitials", node.SelectSingleNode ("AdmobInterstitials").InnerText);
			Debug.Log ("Heyzap = " +  node.SelectSingleNode ("Heyzap").InnerText);
			PlayerPrefs.SetString("Heyzap", node.SelectSingleNode ("Heyzap").InnerText);
			Debug.Log ("Unity = " +  node.SelectSingleNode ("Unity").InnerText);
			PlayerPrefs.SetString("Unity", node.SelectSingleNode ("Unity").InnerText);

			Debug.Log ("Analytics = " +  node.SelectSingleNode ("Analytics").InnerText);
			PlayerPrefs.SetString("Analytics", node.SelectSingleNode ("Analytics").InnerText);
		}
	}
	void ProcessAdsSettings (XmlNodeList nodes)
	{
		foreach (XmlNode node in nodes) 
		
		{ 
			Debug.Log ("Banner =" +  node.SelectSingleNode ("Banner").InnerText);
			PlayerPrefs.SetString("Banner", node.SelectSingleNode ("Banner").InnerText);
			Debug.Log ("OnPlay =" +    node.SelectSingleNode ("OnPlay").InnerText);
			PlayerPrefs.SetString("OnPlay", node.SelectSingleNode ("OnPlay").InnerText);
			Debug.Log ("Pause =" + node.SelectSingleNode ("Pause").InnerText);
			PlayerPrefs.SetString("Pause", node.SelectSingleNode ("Pause").InnerText);
			Debug.Log ("Home =" +     node.SelectSingleNode ("Home").InnerText);
			PlayerPrefs.SetString("Home", node.SelectSingleNode ("Home").InnerText);
			Debug.Log ("Replay =" +  node.SelectSingleNode ("Replay").InnerText);
			PlayerPrefs.SetString("Replay", node.SelectSingleNode ("Replay").InnerText);
			Debug.Log ("Exit =" + node.SelectSingleNode ("Exit").InnerText);
			PlayerPrefs.SetString("Exit", node.SelectSingleNode ("Exit").InnerText);
		}
	}

}
