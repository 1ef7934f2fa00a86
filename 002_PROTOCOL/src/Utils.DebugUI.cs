/*
 * Shows log lines in a UI Text on a single instance kept across scene loads, creating it from the
 * DebugUI prefab in Resources on first use. Each message gets a millisecond timestamp, and the
 * text is capped near MaxLine lines.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DebugUI : MonoBehaviour {
	public Text text;
	private static DebugUI instance;

    static readonly int MaxLine = 60;

    void Awake()
	{
		DontDestroyOnLoad( gameObject );
		instance = this;
	}

	public static void LogFormat ( string format, params object[] args ) {		
		Log( System.String.Format( format, args ) );
	}
	public static void Log(string message) {
		if ( instance == null ) {
			GameObject debugUiObject = Instantiate( Resources.Load<GameObject>( "DebugUI" ) );
			instance = debugUiObject.GetComponent<DebugUI>();
		}

		Text logText = instance.text;

        {
            string[] lines = logText.text.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);

            string newText = string.Empty;

            if (lines != null && lines.Length > MaxLine)
            {
                // Text written here ends with a newline, so Split leaves an empty last element;
                // starting at 1 and stopping before that element drops the oldest line. With 60
                // lines there are 61 elements, so 59 lines are kept and the new one makes 60
                // again.
                for (int i = 1; i < lines.Length - 1; ++i)
                {
                    newText += lines[i] + System.Environment.NewLine;
                }
                
            }
            else
            {
                newText = logText.text;
            }


            newText += string.Format("[{0:HH:mm:ss.fff}] {1}{2}", System.DateTime.Now, message, System.Environment.NewLine);

            logText.text = newText;
        }
        
    }
}
