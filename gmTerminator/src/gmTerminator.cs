/*
 * Debugging and UI helpers for a Unity scene: they log the active scene, object paths, components,
 * button listeners and Text contents, and hide or retext objects found by name. gmst_getThePath
 * builds a slash-separated path by walking up the parents, and lz_ShowBtnInfo chains several of
 * these loggers for one button. The create methods build RawImage objects and buttons whose
 * pictures load later through the LoadTheImage coroutine, started on sbMonoBehaviour. The music
 * buttons read and flip the global AudioListener.volume, and the exit and message calls reach the
 * current Android activity through AndroidJavaClass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

namespace gmTerminator{
    public partial class gm : MonoBehaviour{
        public static void gmst_showNowSencen(){
           //-gm
           Scene thisScene=SceneManager.GetActiveScene();
           // Prints the build index and name of the active scene, then the engine version and the
           // application version on a second line.
           Debug.Log(thisScene.buildIndex+"=="+"gmst_showNowSencen"+"=="+thisScene.name);
           Debug.Log(Application.unityVersion+"  ==Application.unityVersion" +
                     "==Application.version=="+Application.version);

        }
        /// 逆推获去GameObject全路径
        public static string gmst_getThePath(GameObject theGameObject){
            //-gm
            string returnP=gmst_getThePath_temp(theGameObject,theGameObject.name);
            
            //-gm
            Text theT=theGameObject.GetComponent<Text>();
            // Objects that carry a Text component get their displayed string appended after the
            // path, so labels can be told apart in the log.
            if(theT!=null){returnP+="----Text->"+theT.text;}
            
            return returnP;
        }
        /// <summary>
        /// Recursive helper: returnPath starts as the object's own name, and each call prepends one
        /// parent name until the root is reached.
        /// </summary>
        private static string gmst_getThePath_temp(GameObject theGameObject,String returnPath){
            // 逆推获去GameObject全路径

            //-gm 
            Transform parentName = theGameObject.transform.parent;
            if(parentName!=null){
                // Worked trace: Label under Panel under Canvas gives "Panel/Label", then the call
                // on Panel gives "Canvas/Panel/Label", and Canvas has no parent, so that string is
                // returned.
                returnPath = parentName.name + "/" + returnPath;
                returnPath = gmst_getThePath_temp(parentName.gameObject, returnPath);
            }
            
            return returnPath;
        }

        public static void gmst_showAllPath(){
            //-脚本获取全PATH
            int modeint = 0;
            // FindObjectsOfTypeAll also returns inactive objects, so hidden UI shows up in this
            // listing too.
            foreach (GameObject i in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[]){
                
                // modeint only numbers the lines in the log so entries can be counted and referred
                // to.
                print(modeint + "==gmst_showAllPath==>" + gmst_getThePath(i));
                modeint++;
            }
            Debug.Log("-->");
        }
        
        /// <summary>
        /// Tags every object that has a RectTransform with a magenta child label showing its name,
        /// and logs all object names joined by "|".
        /// </summary>
        public static void gmst_showAll(){
            //-脚本获取全部游戏物体
            Debug.Log("gmst_showAll-------------->");
            string iLengthstring = "";
            foreach(GameObject i in Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[]){
                if(i.GetComponent<RectTransform>()!=null){
                    // The label is created as a child, so it moves with the tagged UI element and
                    // inherits its visibility.
                    GameObject textGameObject=new GameObject("new="+i.name);
                    textGameObject.transform.parent=i.transform;
                    // The vertical offset is random in the range -30 to 30, so labels on stacked
                    // elements overlap less; for example Random.value 0.25 gives -15.
                    textGameObject.transform.localPosition=new Vector3(0,-30+UnityEngine.Random.value*60,0);
                    
                    textGameObject.AddComponent<Text>().text="=="+i.name;
                    textGameObject.GetComponent<Text>().color=new Color(1,0,1);
                    textGameObject.GetComponent<Text>().fontSize=12;
                    // Overflow keeps long names on one line instead of wrapping inside the default
                    // text box.
                    textGameObject.GetComponent<Text>().horizontalOverflow=HorizontalWrapMode.Overflow;
                    
                    //- gm
                    string yaheiName=Font.GetOSInstalledFontNames()[0];
                    // Uses the first font name the OS reports, created at size 20, while fontSize
                    // above stays 12.
                    textGameObject.GetComponent<Text>().font = Font.CreateDynamicFontFromOSFont(yaheiName, 20);
                }
                // Every object is added to the joined list, whether it got a label or not.
                iLengthstring = iLengthstring + "|" + i.transform.name;
            }
            Debug.Log("-->" + iLengthstring);
        }
        

        ///////////////////////////正常寻找/////////////////////////////////////////
        public static void gmst_findTheGameObjMiLi(GameObject theGameObj,string theStringObj){
            // A null parent means a scene-wide search by name; GameObject.Find only returns active
            // objects.
            if(theGameObj==null){
                //直接寻找GameObject  不限定父类
                Debug.Log("findTheGameObjMiLi-->willFindThe-->"+theStringObj);
                GameObject myGameObj=GameObject.Find(theStringObj);
                if(myGameObj!=null){
                    Debug.Log("findTheGameObjMiLi-->willFindThe-->success");
                    // Success deactivates the found object rather than returning it; the caller
                    // only sees the result in the log.
                    myGameObj.SetActive(false);
                }else{
                    Debug.Log("findTheGameObjMiLi-->fail-->no GameOBJ-->"+theStringObj);
                }
            }else{
                Debug.Log("findTheGameObjMiLi-->transform.Find-->willFindThe-->"+theStringObj);
                //这里要查找叫child物体，这种方法只能找到它下面的子物体 下层的子物体是找不到的
                Transform myGameObjt=theGameObj.transform.Find(theStringObj);
                GameObject myGameObj=myGameObjt!=null?myGameObjt.gameObject:null;
                if(myGameObj!=null){
                    Debug.Log("findTheGameObjMiLi-->willFindThe-->success");
                    myGameObj.SetActive(false);
                }else{
                    Debug.Log("findTheGameObjMiLi-->fail-->no GameOBJ-->"+theStringObj);
                }
            }
        }
        
        ///////////////////////////正常寻找/////////////////////////////////////////
        

        public static void gmst_getTheButtonScript(GameObject the_gameObject){
            //-gm
            Button.ButtonClickedEvent m_OnClick=the_gameObject.GetComponent<Button>().onClick;
            //获取这个按钮事件的目标脚本
            for(int i=0;i<m_OnClick.GetPersistentEventCount();i++){
                // Only persistent listeners, the ones set in the Inspector, are counted and
                // listed; listeners added at runtime with AddListener are not.
                Debug.Log("Ugui_getTheButtonScript-->"+ m_OnClick.GetPersistentTarget(i) + "." + m_OnClick.GetPersistentMethodName(i));
            }
        }
        public static void gmst_getGameObjectScript(GameObject the_gameObject){
            //-gm
            if(the_gameObject==null){
                Debug.Log("Ugui_gm_getGameObjectScript-->fail-->no GameOBJ-->");
            }else{
                // Lists every component on the object, Transform included, one log line each.
                Component[] m_theCompArray=the_gameObject.transform.GetComponents(typeof(Component));
                for(int i=0;i<m_theCompArray.Length;i++){
                    Debug.Log("Ugui_getGameObjectScript-->" + m_theCompArray[i]);
                }
            }
        }
        /// <summary>
        /// Finds a Text either scene-wide (null parent) or under a parent, sets its string, then
        /// applies alignment from mode.
        /// </summary>
        public static void gmst_findChangeText2(GameObject theGameObj,string theStringObj,string theText,int mode=0){
            //-gm
            Text theT;
            if(theGameObj==null){
                Debug.Log("gMi_findChangeText-->willFindThe-->"+theStringObj);
                GameObject myGameObj=GameObject.Find(theStringObj);
                // Each failure logs and returns early, so the text is never changed on a missing
                // object or a missing Text.
                if(myGameObj==null){Debug.Log("gMi_findChangeText-->fail-->no GameOBJ-->"+theStringObj);return;}
                theT=myGameObj.GetComponent<Text>();
                if(theT==null){Debug.Log("gMi_findChangeText-->fail-->no Text-->"+theStringObj);return;}
                
            }else{
                Debug.Log("gMi_findChangeText-->transform.Find-->willFindThe-->"+theStringObj);
                //这里要查找叫child物体 这种方法只能找到它下面的子物体 下层的子物体是找不到的
                Transform myGameObjt=theGameObj.transform.Find(theStringObj);
                if(myGameObjt==null){Debug.Log("gMi_findChangeText-->fail-->no GameOBJ-->"+theStringObj);return;}
                theT=myGameObjt.gameObject.GetComponent<Text>();
                if(theT==null){Debug.Log("gMi_findChangeText-->fail-->no Text-->"+theStringObj);return;}
                
            }

            theT.text = theText;
            // Modes 1 to 9 follow the anchor grid row by row, top to bottom and left to right; for
            // example 5 gives MiddleCenter. Mode 0 and any other number leave the alignment
            // unchanged.
            switch(mode){
                case 0:break;
                case 1:theT.alignment=TextAnchor.UpperLeft;break;
                case 2:theT.alignment=TextAnchor.UpperCenter;break;
                case 3:theT.alignment=TextAnchor.UpperRight;break;
                case 4:theT.alignment=TextAnchor.MiddleLeft;break;
                case 5:theT.alignment=TextAnchor.MiddleCenter;break;
                case 6:theT.alignment=TextAnchor.MiddleRight;break;
                case 7:theT.alignment=TextAnchor.LowerLeft;break;
                case 8:theT.alignment=TextAnchor.LowerCenter;break;
                case 9:theT.alignment=TextAnchor.LowerRight;break;
            }
        }

        
        /// <summary>
        /// Creates an empty RawImage at a local position under theParent and returns it at once,
        /// before the image has loaded.
        /// </summary>
        public GameObject gm_create(String theName,Transform theParent,Vector3 theLocalPosition,String theUrl){
            GameObject gameObject = new GameObject(theName);
            gameObject.transform.parent=theParent;
            gameObject.transform.localPosition=theLocalPosition;
            gameObject.AddComponent<RawImage>();
            sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject));
            return gameObject;
        }
        /// 创建退出button
        public GameObject gm_create_Button_exit(String theName,Transform theParent,Vector3 theLocalPosition,String theUrl,
            Vector2 theAnchorMin,Vector2 theAnchorMax){
            GameObject gameObject1 = new GameObject(theName);
            gameObject1.transform.parent=theParent;
            // The RectTransform is added first so that the anchors and pivot can be set before the
            // position.
            gameObject1.AddComponent<RectTransform>();
            gameObject1.GetComponent<RectTransform>().anchorMin=theAnchorMin;
            gameObject1.GetComponent<RectTransform>().anchorMax=theAnchorMax;
            gameObject1.GetComponent<RectTransform>().pivot=new Vector2(0.5f,0.5f);
            // localPosition is set after the anchors and the centered pivot.
            gameObject1.GetComponent<RectTransform>().localPosition=theLocalPosition;
            gameObject1.AddComponent<RawImage>();
            // The click handler calls u3dToJava_exit on the current Android activity, so this
            // button works only where that activity and method exist.
            gameObject1.AddComponent<Button>().onClick.AddListener(delegate() {
                Debug.Log("exit");
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
                        jo.Call("u3dToJava_exit");
                    }
                }
            });
            // The texture arrives later; until then the RawImage draws with its default look.
            sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject1));
            
            
            return gameObject1;
        }
        /// 音乐控制button
        public void gm_create_Button_music(String theName,Transform theParent,
            Vector3 theLocalPosition,String theUrl,String theUrl2){
            GameObject gameObject1 = new GameObject(theName);
            gameObject1.transform.parent=theParent;
            gameObject1.transform.localPosition=theLocalPosition;
            gameObject1.AddComponent<RawImage>();
            gameObject1.AddComponent<Button>().onClick.AddListener(delegate() {
                // A click flips volume between exactly 1 and 0. Any other volume, such as 0.5, is
                // not equal to 1, so the click sets it to 1 and shows theUrl.
                if(AudioListener.volume==1){
                    AudioListener.volume=0;
                    // theUrl2 is the muted picture and theUrl the sound-on picture, swapped to
                    // match the new volume.
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2,gameObject1));
                }else{
                    AudioListener.volume=1;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject1));
                } 
                    
                    
                
            });
            // The first picture follows the current volume, so 0.5 counts as on and shows theUrl.
            if(AudioListener.volume>0)
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject1));
            }
            else
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2,gameObject1));
            } 
        }
        
        /// <summary>
        /// Same toggle as gm_create_Button_music, but it also sets anchors and returns the object.
        /// </summary>
        public GameObject gm_create_Button_music2(String theName,Transform theParent,
            Vector3 theLocalPosition,Vector2 anchorMin,Vector2 anchorMax,String theUrl,String theUrl2){
            
            GameObject gameObject1 = new GameObject(theName);
            gameObject1.transform.parent=theParent;
            gameObject1.AddComponent<RawImage>();
            gameObject1.AddComponent<Button>().onClick.AddListener(delegate() {
                if(AudioListener.volume==1){
                    AudioListener.volume=0f;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2,gameObject1));
                }else{
                    AudioListener.volume=1f;
                    sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject1));
                } 
            });
            if(AudioListener.volume>0)
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl,gameObject1));
            }
            else
            {
                sbMonoBehaviour.StartCoroutine(LoadTheImage(theUrl2,gameObject1));
            } 
            
            // Adding RawImage brings a RectTransform with it, so this lookup finds one even though
            // none was added explicitly.
            gameObject1.GetComponent<RectTransform>().anchorMin=anchorMin;
            gameObject1.GetComponent<RectTransform>().anchorMax=anchorMax;
            // localPosition is set after the anchors so it is read against the new anchor values.
            gameObject1.transform.localPosition=theLocalPosition;
            return gameObject1;
        }
        
        private IEnumerator LoadTheImage( String theUrl,GameObject theGameOBJ) {
            Debug.Log("传入的URL：" + theUrl);
            WWW www = new WWW("jar:file://" + theUrl);
            // Execution pauses here until the download ends. Everything before this line runs
            // inside the StartCoroutine call itself.
            yield return www;

            // On error the RawImage is left as it was, and no error is reported beyond the URL
            // logged above.
            if (string.IsNullOrEmpty(www.error))
            {
                theGameOBJ.GetComponent<RawImage>().texture = www.texture;
                // SetNativeSize resizes the RectTransform to the texture's pixel size, replacing
                // any size set by the caller.
                theGameOBJ.GetComponent<RawImage>().SetNativeSize ();
            
            }
            // The WWW is disposed on both the success and the error path.
            www.Dispose();
        }
        //Android Java
        ///SendMessage    u3dToJava_exit    跟java.call一样  u3dToAndroid:写在每个插件的Call的From.call里面的是发送给java的
        public static void gmst_sendMsgToAndroid(string methodName, string msg = null)
        {
            // A null msg selects a call with no argument below; otherwise msg is passed as the
            // single argument.
            Debug.Log("SendMsgToAndroid " + methodName + " and msg is " + msg);

            // The using blocks release the Java references once the call returns or throws.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))  //MainActivity的名字
                {
                    if (msg == null)
                    {jo.Call(methodName);}
                    else
                    {jo.Call(methodName, msg);}
                }
            }
        }
        //Android Java
        
        
        public static float theConTime=1;
        /// <summary>
        /// GetComponentsInChildren with true includes inactive children and the root itself, so a
        /// Text on the_gameObject is listed too.
        /// </summary>
        public static void lz_gmst_GetTextFromChild(GameObject the_gameObject){//查找the_gameObject下面的所有子物体  打印有Text的子物体 同样的可以用于Button
            int sumShowI = 0;
            foreach(Transform trans in the_gameObject.GetComponentsInChildren<Transform>(true)){
                if(trans.gameObject.GetComponent<Text>() != null){
                    Debug.Log("Lz_Ugui_gm_      --FatherName:" + the_gameObject.name + "          ChildName:" + trans.name + "      Text:" + trans.gameObject.GetComponent<Text>().text);
                    sumShowI ++;
                }
            }
            // sumShowI counts the Text objects found, and a count of zero gets its own log line.
            if(sumShowI==0){
                Debug.Log("Lz_Ugui_gm_GetTextFromChild  Sorry I Can't Find Text with this GameObj");
            }
            else{
                Debug.Log("Lz_Ugui_gm_GetTextFromChild  Query completed, " + sumShowI + " locations found");
            }
        }
        
        /// <summary>
        /// 弹窗，Java
        /// 将unity内部消息传给游戏中的Android模块 使用Java来控制弹窗
        /// </summary>
        public static void lz_gmst_SendMessageToJava(string msg, string CallBackObjName, string CallBackMethodName)
        {
            // Exceptions from the Java bridge are caught here and logged, so the failure does not
            // reach the caller.
            try
            {
                // A non-null msg asks Java to show it with u3dToJava_msg, while null asks Java to
                // exit; the callback names are only logged and never passed on.
                if (msg != null){ 
                    gmst_sendMsgToAndroid("u3dToJava_msg",msg);//自己定义为u3dToJava_msg
                    Debug.Log("SendMsg_msg " + msg + " Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");
                }
                else{
                    gmst_sendMsgToAndroid("u3dToJava_exit");//自己定义为u3dToJava_exit
                    Debug.Log("SendMsg_exit " + msg + " Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");
                }
            }
            catch (Exception e)
            {
                // An exception whose text mentions UnityPlayerActivity gets a short log line; any
                // other exception is logged in full.
                if (e.ToString().Contains("UnityPlayerActivity"))
                {Debug.Log("SendMsg_Fail" + "  " + msg + "  Your CallBack Path is:(\"" + CallBackObjName + "\",\"" + CallBackMethodName + "\"");}
                else
                {Debug.Log("gmst_sendMsgToAndroid" + "=" + msg + "=" + e);}
            }
        }
        
        
        
        /// <summary>
        /// Expects a RectTransform and a Button on the object; without them GetComponent returns
        /// null and the property reads throw.
        /// </summary>
        public static void lz_ShowBtnInfo(GameObject Button){
            Debug.Log("==UGUI=button==" + Button.name + "==localPosition==" + Button.transform.localPosition+
                      "==anchorMin==" + Button.GetComponent<RectTransform>().anchorMin+
                      "==anchorMax==" + Button.GetComponent<RectTransform>().anchorMax);
            
            // Logs the position and anchors, then the persistent click targets, then the hierarchy
            // path, then every component.
            gmst_getTheButtonScript(Button);
            Debug.Log(gmst_getThePath(Button));
            gmst_getGameObjectScript(Button);
        }
    }
}
