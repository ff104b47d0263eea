/*
 * Requests an ad list from a remote server and applies it to the shared GameWLManager. getAds
 * posts a JSON body of app details, and hands any reply that has no transport error to getAdsRet.
 * getAdsRet unpacks the JSON envelope through getRMD into the static rmd. Only when rc is 0 does
 * it treat data as XML: it parses it with ParseAdsXml, saves the raw XML locally and asks
 * GameBtnManager to download images. The static ret stays -1 after a reset, a transport error or
 * an exception, and otherwise holds rc, so callers can poll it once the request ends.
 */
using UnityEngine;
using System.Text;
using System.Security.Cryptography;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.Xml;

public class AdsWL{
	
	/// <summary>
	/// Sent as the Test field through string concatenation, so it arrives as "True" or "False".
	/// </summary>
	public static bool bTest = false;
	public static string session = null;
	public static int ret = -1;
	public static RMD rmd = null;
	/// <summary>
	/// Its id is sent as AdsWLVersion and overwritten by the id node of a parsed reply, so the next
	/// request reports the last applied id.
	/// </summary>
	public static GameWLManager gameWLManager = new GameWLManager();
	
	
	public static bool bUpdateImageToBtn = false;
	
	
    public const string Server = "http://game.calvizo3d.example/calviZo3d/calviZo3dWL";
    public AdsWL()
    {
    }


    /// <summary>
    /// Clearing ret first means a poll made before the reply arrives cannot see the previous
    /// request's result.
    /// </summary>
    private void Reset2()
    {
		ret = -1;

    }

    /// <summary>
    /// Replaces the static rmd with a fresh object before parsing. If the JSON is malformed or a
    /// key is missing, the exception is swallowed and the partly filled object is returned, keeping
    /// any fields set before the failure.
    /// </summary>
    private RMD getRMD(string postRet)
    {
        rmd = new RMD();
        try{
            Debug.Log(postRet);
            JsonData jd = JsonMapper.ToObject(postRet);
            rmd.setRc(int.Parse(jd["rc"].ToString()));
            rmd.setMsg(jd["msg"].ToString());

            rmd.setData(jd["data"]);
        }
        catch(Exception e){
		}
		return rmd;
    }

	/// <summary>
	/// Yields the WWW request, so it is meant to be driven by Unity's coroutine runner, which
	/// resumes it when the request completes.
	/// </summary>
	public IEnumerator getAds(){
        Reset2();
		System.Collections.Hashtable hash=new System.Collections.Hashtable();
        hash["ServerVersion"]="1";
		hash["AppVersion"]="1";
		hash["ApiLevel"] = "16";
		hash["PackageName"]="com.army.frontline.shooting.strike.mission.calvizo";
		hash["Language"] = Application.systemLanguage;
		hash["Platform"] = "Android";
        // Concatenation turns the number into text, for example id 3 is sent as "3".
        hash["AdsWLVersion"] = ""+ gameWLManager.id;
		hash["Test"] = "" + bTest;
		string str_params=JsonMapper.ToJson (hash);
		// Passing a body makes WWW send a POST rather than a GET.
		byte[] post_data = System.Text.Encoding.UTF8.GetBytes(str_params);

		//2.上传post请求
		WWW www_instance = new WWW(Server, post_data);

		//3.等待下载完成
		yield return www_instance;

		//4.下载完成后的处理
		if (www_instance.error != null) {
			// On this path ret keeps the -1 set by Reset2.
			Debug.Log(www_instance.error);
		} else {
			getAdsRet(www_instance.text);
		}
        
    }


	private void getAdsRet(string postRet)
    {
    	try{
			rmd = getRMD(postRet);
			Debug.Log(rmd.rc);
			Debug.Log(rmd.msg);
			Debug.Log(rmd.data);

            // ret takes rc before the success check, so a nonzero server code reaches callers
            // unchanged. An exception later in parsing, saving or downloading still resets it to
            // -1.
            ret = rmd.rc;
			if (rmd.rc == 0) {
				string xmlText = rmd.data.ToString();
				ParseAdsXml(xmlText);
				FileManager fm=new FileManager();
				fm.SaveNativeFile(System.Text.Encoding.Default.GetBytes(xmlText), fm.PathForFile("WL.wat"));
				GameBtnManager.gameBtnManager.DownloadImg();
			}
        }
        catch(Exception e){
			ret = -1;
        }
    }

	public void ParseAdsXml(string text)
    {
		XmlDocument xml = new XmlDocument();
		// With no resolver, external entities and DTD references in the reply are not fetched.
		xml.XmlResolver = null;
		xml.LoadXml(text);
		
		// If the root element is not named game, node is null and reading ChildNodes throws, which
		// getAdsRet catches.
		XmlNode node = xml.SelectSingleNode("game");
		
		XmlNodeList childNodes = node.ChildNodes;
		foreach (XmlNode childNode in childNodes)
		{
			if("id".Equals(childNode.Name))
            {
				Debug.Log(childNode.InnerText);
                // This parse is unguarded, so a non-numeric id aborts the whole parse and leaves
                // earlier nodes applied.
                gameWLManager.id = int.Parse(childNode.InnerText);

            }
            else if ("MenuShowPos".Equals(childNode.Name))
            {							
				try{
					// Expects "x,y". For "120, 40", Trim gives x=120 and y=40. Parts past the
					// second are ignored, a single value sets only x, and a bad part stops there
					// with earlier coordinates kept.
					string[] strArr=childNode.InnerText.Split(',');
					for (int i=0;i< strArr.Length;i++){
						if (i==0){
                            gameWLManager.menuShowPos.x = int.Parse(strArr[i].Trim());
						}else if (i==1){
                            gameWLManager.menuShowPos.y = int.Parse(strArr[i].Trim());
						}

					}
				Debug.Log(gameWLManager.menuShowPos);
				}catch(Exception e){}
				
            }
            else if ("StoreShowPos".Equals(childNode.Name))
            {							
				try{
					string[] strArr=childNode.InnerText.Split(',');
					for (int i=0;i< strArr.Length;i++){
						if (i==0){
                            gameWLManager.storeShowPos.x = int.Parse(strArr[i].Trim());
						}else if (i==1){
                            gameWLManager.storeShowPos.y = int.Parse(strArr[i].Trim());
						}

					}
				Debug.Log(gameWLManager.storeShowPos);
				}catch(Exception e){}
				
            }
			else if ("PlayShowPos".Equals(childNode.Name))
            {							
				try{
					string[] strArr=childNode.InnerText.Split(',');
					for (int i=0;i< strArr.Length;i++){
						if (i==0){
                            gameWLManager.playShowPos.x = int.Parse(strArr[i].Trim());
						}else if (i==1){
                            gameWLManager.playShowPos.y = int.Parse(strArr[i].Trim());
						}

					}
				Debug.Log(gameWLManager.playShowPos);
				}catch(Exception e){}
				
            }
			else if ("ExitShowPos".Equals(childNode.Name))
            {							
				try{
					string[] strArr=childNode.InnerText.Split(',');
					for (int i=0;i< strArr.Length;i++){
						if (i==0){
                            gameWLManager.exitShowPos.x = int.Parse(strArr[i].Trim());
						}else if (i==1){
                            gameWLManager.exitShowPos.y = int.Parse(strArr[i].Trim());
						}

					}
				Debug.Log(gameWLManager.exitShowPos);
				}catch(Exception e){}
				
            }
			else if("ads".Equals(childNode.Name)){
				foreach (XmlNode node1 in childNode)
				{
					// Each ad element yields one GameWL, even when children are missing or
					// invalid. Failed parses leave that field at its default, and unknown children
					// are ignored.
					if("ad".Equals(node1.Name)){
                        GameWL value = new GameWL();
						foreach (XmlNode node2 in node1)
						{
							if("adtype".Equals(node2.Name)){
								try{
									value.adtype =int.Parse(node2.InnerText);
									Debug.Log(value.bMenuShow);
								}catch(Exception e){
								}
								
							}else if("name".Equals(node2.Name)){
								value.name  = node2.InnerText;
								Debug.Log(value.name);
							}else if("package".Equals(node2.Name)){
								value.package = node2.InnerText;
								Debug.Log(value.package);
							}
							else if("img".Equals(node2.Name)){
								value.img = node2.InnerText;
								Debug.Log(value.img);
							}
							else if("filename".Equals(node2.Name)){
								value.filename = node2.InnerText;
								Debug.Log(value.filename);
							}
							else if ("MenuShow".Equals(node2.Name))
			                {							
								try{
									// bool.Parse accepts "true" or "false" in any case, with
									// surrounding whitespace.
									value.bMenuShow = bool.Parse(node2.InnerText);
									Debug.Log(value.bMenuShow);
								}catch(Exception e){
								}
				
			                }else if ("StoreShow".Equals(node2.Name)){							
								try{
									value.bStoreShow = bool.Parse(node2.InnerText);
									Debug.Log(value.bStoreShow);
								}catch(Exception e){
								}
			                }
							else if ("PlayShow".Equals(node2.Name))
			                {							
								try{
									value.bPlayShow = bool.Parse(node2.InnerText);
									Debug.Log(value.bPlayShow);
								}catch(Exception e){
								}
			                }else if ("ExitShow".Equals(node2.Name))
			                {							
								try{
									value.bExitShow = bool.Parse(node2.InnerText);
									Debug.Log(value.bExitShow);
								}catch(Exception e){
								}
			                }
							else if("showinterval".Equals(node2.Name)){
								try{
									value.showinterval =int.Parse(node2.InnerText);
									Debug.Log(value.bExitShow);
								}catch(Exception e){
								}
								
							}
							else if("showcount".Equals(node2.Name)){
								try{
									value.showcount =int.Parse(node2.InnerText);
									Debug.Log(value.showcount);
								}catch(Exception e){
								}
								
							}
						}
                        gameWLManager.addGameWL(value);
                    }
					
				}
				
            }
            
		}
	}

}
