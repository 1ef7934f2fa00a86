/*
 * Holds one character's dialogue lines with a read cursor that starts on the first line. Next
 * advances the cursor and reports whether a line remains. CurrentScript and Get return an empty
 * string when out of range instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoryScript
{
    private int _current = 0;
    public int Index { get; private set; }
    private string _characterName = string.Empty;
    private List<string> _scripts = new List<string>();
    
    public StoryScript()
    {

    }

    public StoryScript(int index, string charNameString, params string[] scripts)
    {
        Index = index;
        _characterName = charNameString;
        foreach (string script in scripts)
        {
            Add(script);
        }
    }

    public int CurrentIndex
    {
        get { return _current; }
    }

    public int Count
    {
        get { return _scripts.Count; }
    }

    /// <summary>
    /// Null or empty lines are logged and dropped, so Count can be smaller than the number of lines
    /// passed in.
    /// </summary>
    public void Add(string script)
    {
        if (string.IsNullOrEmpty(script) == false )
            _scripts.Add(script);
        else
        {
            Debug.LogError("Story Script is empty");
        }
    }

    /// <summary>
    /// Clears the lines and rewinds the cursor, but keeps Index and the character name.
    /// </summary>
    public void Reset()
    {
        _scripts.Clear();
        _current = 0;
    }

    public bool Next()
    {
        ++_current;
        if (_current >= _scripts.Count)
            return false;
        return true;
    }

    public bool IsEnd()
    {
        return _current >= _scripts.Count;
    }

    public string CurrentScript()
    {
        if (IsEnd())
            return string.Empty;
        return _scripts[_current];
    }

    public string Get(int index)
    {
        if (index < 0 || index >= _scripts.Count)
            return string.Empty;
        return _scripts[index];
    }

    public string GetCharNameString()
    {
        return _characterName;
    }

}
