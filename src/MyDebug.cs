using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps an in-memory log of every message passed to Log. Each message is also forwarded to the
/// onLog handler if one is set, and otherwise to Unity's console. A single instance is created by
/// the nested class's static initializer and returned by Instance().
/// </summary>
public class MyDebug : ScriptableObject
{
    public delegate void OnLogDelegate(string message);

    public OnLogDelegate onLog;

    public List<string> messages = new List<string>();

    void Start () {
    }
	
	void Update () {
	
	}

	/// <summary>
	/// Once onLog is set, messages no longer reach Unity's console, but they are still added to
	/// messages.
	/// </summary>
	public void Log(string message){
        messages.Add(message);
        if (onLog != null)
        {
            onLog(message);
        }
        else
        {
            Debug.Log(message);
        }
	}

	public List<string> getMessages(){
		return messages;
	}

	private class Nested
	{
		internal static readonly MyDebug instance = (MyDebug)MyDebug.CreateInstance("MyDebug");
	}

	public static MyDebug Instance()
	{
		return Nested.instance;
	}
}
