/*
 * Shows log messages from MyDebug as a developer console, either in a UI panel with a Text
 * component or in an immediate-mode GUI window with Console and Refresh buttons. Both views read
 * one text buffer, messages, which grows each time MyDebug raises onLog and is rebuilt from
 * MyDebug's full message list whenever the console is opened or refreshed.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DevelopingConsole : MonoBehaviour {

	//Console for pc panel
	public GameObject consolePanel;
	public Text consoleText;

	//Console for mobile GUI
	public bool isVisible=false;
	private Rect consoleModalWindowRect;

	/// <summary>
	/// Each entry ends in "\r\n", both when appended by showLogMessage and when rebuilt.
	/// </summary>
	public string messages = string.Empty;

	// Use this for initialization
	void Awake () {
		// Subscribes in Awake; OnDestroy unsubscribes, so the logger lets go of this component.
		MyDebug.Instance().onLog+=new MyDebug.OnLogDelegate(showLogMessage);
	}
	void OnDestroy () {
		MyDebug.Instance().onLog-=new MyDebug.OnLogDelegate(showLogMessage);
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void showLogMessage(string message){
		messages+=message+"\r\n";
	}
	
	void OnGUI(){
	}

	//Console for mobile GUI
	private void doOldGUIStuff(){
		
		GUIStyle buttonFont = new GUIStyle(GUI.skin.button);
		
		
		// Sizes are percentages of the screen: at 1080 pixels wide the font is 43, the buttons are
		// 216 wide, Console sits at x 854 and Refresh at x 628, each leaving a 10-pixel gap.
		buttonFont.fontSize = (int)((4.0f*Screen.width)/100.0f);
		
		float buttonWidth = (20.0f*Screen.width)/100.0f;
		float buttonHeight = (7.0f*Screen.height)/100.0f;
		
		if(GUI.Button(new Rect((Screen.width- buttonWidth)-10.0f,10,
		                      buttonWidth,buttonHeight),"Console",buttonFont)){
			isVisible=true;
		}
		
		if(GUI.Button(new Rect((Screen.width- (buttonWidth*2.0f)-20.0f),10,
		                      buttonWidth,buttonHeight),"Refresh",buttonFont)){
			getMessagesFromLogger();
		}
		
		if(isVisible){
			showConsoleModalWindow();
		}
	}

	public void getMessagesFromLogger(){
		List<string> messagesQueue = MyDebug.Instance().getMessages();
		// Cleared first, so text appended by showLogMessage is replaced by the logger's own list
		// rather than kept alongside it.
		messages = string.Empty;
		foreach(var item in messagesQueue){
			messages+=item+"\r\n";
		}
	}

	private void showConsoleModalWindow(){

		float modalWidth = (70.0f*Screen.width)/100.0f;
		float modalHeight = (50.0f*Screen.height)/100.0f;
		
		
		consoleModalWindowRect = new Rect((Screen.width/2)-(modalWidth/2.0f),(Screen.height/2)-(modalHeight/2.0f),
		                              modalWidth,modalHeight);
		// Changing GUI.skin styles alters the active skin, so this font size, and the label
		// settings in DoConsoleModalWindow, also apply to GUI drawn after it.
		GUI.skin.window.fontSize=(int)((4.5f*Screen.width)/100.0f);
		// The rect is rebuilt centered on every call, so the window stays at 70 by 50 percent of
		// the screen in the middle.
		consoleModalWindowRect = GUI.ModalWindow(80,consoleModalWindowRect,DoConsoleModalWindow,"Developer Console");
		
	}
	
	//Console for mobile GUI
	void DoConsoleModalWindow(int windowID){

		
		GUI.skin.label.fontSize=(int)((3.7f*Screen.width)/100.0f);
		GUI.skin.button.fontSize=(int)((5.0f*Screen.width)/100.0f);
		
		GUI.skin.label.normal.textColor=Color.black;
		
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(((3.0f*Screen.width)/100.0f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.TextArea(messages);
		GUILayout.Space((2.0f*Screen.height)/100.0f);
		if(GUILayout.Button("Close")){
			isVisible=false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.Space((3.0f*Screen.width)/100.0f);
		GUILayout.EndHorizontal();
	}

	//Console for pc in panel form.
	public void ToggleConsolePanel(){
		// The text is refreshed only when the panel is about to open; closing just flips the
		// active state.
		if(!consolePanel.activeSelf){
			getMessagesFromLogger();
			consoleText.text= messages;
		}
		consolePanel.SetActive(!consolePanel.activeSelf);
	}

	public void RefreshConsole(){
		getMessagesFromLogger();
		consoleText.text= messages;
	}
}
